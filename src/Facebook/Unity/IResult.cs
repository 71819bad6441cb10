namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// A result from a call to <see cref="FB"/> that contains error information and a result dictionary.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Gets the error.
        /// </summary>
        string Error { get; }

        /// <summary>
        /// Gets the result dictionary.
        /// </summary>
        IDictionary<string, object> ResultDictionary { get; }

        /// <summary>
        /// The raw result as returned from the platform.
        /// </summary>
        string RawResult { get; }

        /// <summary>
        /// Gets a value indicating whether the user canceled the result.
        /// </summary>
        bool Cancelled { get; }
    }
}
