// Stand-in for Unity's UI Graphic (UnityEngine.UI): draws nothing; it keeps its colour and the canvas alpha that CrossFadeAlpha fades over time.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        // The alpha Unity keeps on the CanvasRenderer, apart from color: what CrossFadeAlpha moves.
        float m_Alpha = 1f;
        bool m_Fading;
        float m_FadeFrom;
        float m_FadeTo;
        float m_FadeDuration;
        float m_FadeElapsed;
        bool m_FadeIgnoreTimeScale;

        /// <summary>
        /// The canvas alpha (1 unless CrossFadeAlpha moved it); what is seen is color.a times it.
        /// </summary>
        public float alpha
        {
            get { return m_Alpha; }
        }

        /// <summary>
        /// Fades the canvas alpha from where it is to the given one over duration seconds
        /// (scaled time unless ignoreTimeScale). At once when the duration is not positive or the
        /// object is inactive, as in Unity.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            m_Fading = false;
            if (m_Alpha == alpha)
                return;
            if (duration <= 0f || !gameObject.activeInHierarchy)
            {
                m_Alpha = alpha;
                return;
            }
            m_Fading = true;
            m_FadeFrom = m_Alpha;
            m_FadeTo = alpha;
            m_FadeDuration = duration;
            m_FadeElapsed = 0f;
            m_FadeIgnoreTimeScale = ignoreTimeScale;
        }

        protected void Update()
        {
            if (!m_Fading)
                return;
            m_FadeElapsed += m_FadeIgnoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            float t = Mathf.Clamp01(m_FadeElapsed / m_FadeDuration);
            m_Alpha = Mathf.Lerp(m_FadeFrom, m_FadeTo, t);
            if (t >= 1f)
                m_Fading = false;
        }
    }
}
