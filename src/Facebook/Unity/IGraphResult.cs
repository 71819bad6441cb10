namespace Facebook.Unity
{
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// A result from a call to <see cref="FB.API"/>.
    /// </summary>
    public interface IGraphResult : IResult
    {
        /// <summary>
        /// Gets the result as a list of object
        /// </summary>
        /// <value>The result list.</value>
        IList<object> ResultList { get; }

        /// <summary>
        /// Gets the the image texture from the graph call if the request was for an image.
        /// </summary>
        /// <value>The texture.</value>
        Texture2D Texture { get; }
    }
}
