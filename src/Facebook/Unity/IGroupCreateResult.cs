namespace Facebook.Unity
{
    /// <summary>
    /// Result interface for obtaining Group Create results. This is used in <see cref="Facebook.Unity.FB.GroupCreate"/>.
    /// </summary>
    public interface IGroupCreateResult : IResult
    {
        /// <summary>
        /// The the newly created group Id.
        /// </summary>
        string GroupId { get; }
    }
}
