// Stand-in for Unity's CapsuleCollider (UnityEngine): a Collider with no shape of its own here.
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
    }
}
