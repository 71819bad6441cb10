// Stand-in for the Facebook SDK's access token (Facebook.Unity): empty; only named by ILoginResult.
namespace Facebook.Unity
{
    public class AccessToken
    {
    }
}
