namespace Facebook.Unity
{
    /// <summary>
    /// Result interface for obtaining Share results. This is used in <see cref="Facebook.Unity.FB.ShareLink"/>.
    /// </summary>
    public interface IShareResult : IResult
    {
        /// <summary>
        /// The the newly created id.
        /// </summary>
        string PostId { get; }
    }
}
