// Stand-in for Unity's Rigidbody (UnityEngine): no physics here; it keeps its settings and the forces it is given, and its position is the transform's.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public float mass = 1f;

        // What AddForce and AddTorque were last given, and their sums; nothing moves by them.
        public Vector3 lastForce;
        public ForceMode lastForceMode;
        public Vector3 lastTorque;
        public Vector3 totalForce;
        public Vector3 totalTorque;

        /// <summary>
        /// The world position; setting it moves the transform.
        /// </summary>
        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            lastForce = force;
            lastForceMode = mode;
            totalForce = totalForce + force;
        }

        public void AddTorque(Vector3 torque)
        {
            lastTorque = torque;
            totalTorque = totalTorque + torque;
        }
    }
}
