// Stand-in for Unity's Renderer (UnityEngine): draws nothing; it holds its material and whether it is enabled.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;

        Material m_Material;

        /// <summary>
        /// As in Unity, the first read gives this renderer its own copy of the material it was
        /// given (shared with others until then), and later reads give that copy.
        /// </summary>
        public Material material
        {
            get
            {
                if (m_Material != null && m_Material.m_Owner != this)
                {
                    m_Material = new Material(m_Material);
                    if (!m_Material.name.EndsWith(" (Instance)"))
                        m_Material.name += " (Instance)";
                    m_Material.m_Owner = this;
                }
                return m_Material;
            }
            set { m_Material = value; }
        }
    }
}
