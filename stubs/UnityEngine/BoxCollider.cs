// Stand-in for Unity's BoxCollider (UnityEngine): a Collider with no shape of its own here.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
    }
}
