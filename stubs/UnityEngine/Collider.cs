// Stand-in for Unity's Collider (UnityEngine): no contacts are computed; the host sends the trigger and collision messages itself.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }
}
