namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Result interface for obtaining App Link result. This is used in <see cref="Facebook.Unity.FB.GetAppLink"/>.
    /// </summary>
    public interface IAppLinkResult : IResult
    {
        /// <summary>
        /// The URL.
        /// </summary>
        string Url { get; }

        /// <summary>
        /// The target URL from where the content comes.
        /// </summary>
        string TargetUrl { get; }

        /// <summary>
        /// The reference from where the target URL comes from.
        /// </summary>
        string Ref { get; }

        /// <summary>
        /// The extras.
        /// </summary>
        IDictionary<string, object> Extras { get; }
    }
}
