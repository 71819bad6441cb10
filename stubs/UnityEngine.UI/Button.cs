// Stand-in for Unity's UI Button (UnityEngine.UI): a click is onClick.Invoke(), which the host calls.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}
