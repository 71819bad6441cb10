// Stand-in for Unity's legacy Animation (UnityEngine): nothing is animated; it keeps the clip last played and whether it plays.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        // Name of the clip last given to Play or CrossFade; stays after Stop.
        public string lastPlayed;
        bool m_Playing;

        public bool isPlaying
        {
            get { return m_Playing; }
        }

        public bool Play(string animation)
        {
            lastPlayed = animation;
            m_Playing = true;
            return true;
        }

        public void CrossFade(string animation)
        {
            lastPlayed = animation;
            m_Playing = true;
        }

        public void Stop()
        {
            m_Playing = false;
        }
    }
}
