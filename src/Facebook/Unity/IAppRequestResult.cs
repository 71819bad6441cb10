namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Result interface for obtaining Facebook.FB.AppRequest results.
    /// </summary>
    public interface IAppRequestResult : IResult
    {
        /// <summary>
        /// The request id of the dialog as returned by Facebook if the user actually sends the dialog.
        /// </summary>
        string RequestID { get; }

        /// <summary>
        /// Gets the sequence of requesting users
        /// </summary>
        IEnumerable<string> To { get; }
    }
}
