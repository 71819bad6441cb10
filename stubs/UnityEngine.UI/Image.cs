// Stand-in for Unity's UI Image (UnityEngine.UI): its sprite and fill amount; drawn nowhere.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;

        float m_FillAmount = 1f;

        /// <summary>
        /// How much of the image shows, kept within [0, 1] as in Unity.
        /// </summary>
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }
    }
}
