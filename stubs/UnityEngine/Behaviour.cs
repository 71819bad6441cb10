// Stand-in for Unity's Behaviour (UnityEngine): a component that can be enabled and disabled; for a MonoBehaviour that runs OnEnable/OnDisable.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                if (this is MonoBehaviour mb)
                    Engine.Refresh(mb);
            }
        }
    }
}
