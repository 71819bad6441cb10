namespace Facebook.Unity
{
    /// <summary>Supported HTTP methods to be used with Facebook.FB.API.</summary>
    public enum HttpMethod
    {
        /// <summary>
        /// GET Method
        /// </summary>
        GET,

        /// <summary>
        /// POST Method
        /// </summary>
        POST,

        /// <summary>
        /// DELETE Method
        /// </summary>
        DELETE
    }
}
