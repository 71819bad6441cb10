// Stand-in for Unity's Texture2D (UnityEngine): an image asset reference with nothing in it (only a Facebook result type names it).
namespace UnityEngine
{
    public class Texture2D : Object
    {
    }
}
