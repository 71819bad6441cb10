namespace Facebook.Unity
{
    /// <summary>
    /// Result interface for obtaining Facebook.FB.Login results.
    /// </summary>
    public interface ILoginResult : IResult
    {
        /// <summary>
        /// Gets the access token.
        /// </summary>
        AccessToken AccessToken { get; }
    }
}
