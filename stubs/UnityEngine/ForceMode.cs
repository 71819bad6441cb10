// Stand-in for Unity's ForceMode (UnityEngine): how Rigidbody.AddForce reads its vector.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange
    }
}
