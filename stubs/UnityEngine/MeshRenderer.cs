// Stand-in for Unity's MeshRenderer (UnityEngine): a Renderer with nothing of its own here.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
