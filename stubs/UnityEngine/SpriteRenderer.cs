// Stand-in for Unity's SpriteRenderer (UnityEngine): a Renderer with a tint colour, white by default.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }
}
