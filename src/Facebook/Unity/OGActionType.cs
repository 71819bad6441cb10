/*
 * Lists three action types with fixed numeric values zero to two.
 */
namespace Facebook.Unity
{
    /// <summary>Action Type.</summary>
    public enum OGActionType
    {
        SEND = 0,
        ASKFOR = 1,
        TURN = 2
    }
}
