// Stand-in for Unity's Standard Assets motion blur image effect (UnityStandardAssets.ImageEffects): draws nothing; only its enabled state is kept.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class MotionBlur : MonoBehaviour
    {
    }
}
