namespace Facebook.Unity
{
    /// <summary>
    /// Internal result that carries the callback id used to match it with its request.
    /// </summary>
    internal interface IInternalResult : IResult
    {
        /// <summary>
        /// Gets the Callback Id associated with the result.
        /// </summary>
        string CallbackId { get; }
    }
}
