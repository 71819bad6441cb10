/*
 * Declares the callback type that receives a typed Facebook result.
 */
namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
}
