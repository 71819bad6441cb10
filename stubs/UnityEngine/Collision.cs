// Stand-in for Unity's Collision (UnityEngine): what OnCollisionEnter/Stay/Exit receive; the host makes one naming the other object.
namespace UnityEngine
{
    public class Collision
    {
        readonly GameObject m_GameObject;

        public Collision(GameObject other)
        {
            m_GameObject = other;
        }

        /// <summary>
        /// The object collided with.
        /// </summary>
        public GameObject gameObject
        {
            get { return m_GameObject; }
        }
    }
}
