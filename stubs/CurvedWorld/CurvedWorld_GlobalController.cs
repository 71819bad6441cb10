// Stand-in for the Curved World shader package's global controller (VacuumShaders.CurvedWorld): no shaders; keeps the two bend sizes.
using UnityEngine;

namespace VacuumShaders.CurvedWorld
{
    public class CurvedWorld_GlobalController : MonoBehaviour
    {
        public static CurvedWorld_GlobalController get;

        public float _V_CW_X_Bend_Size_GLOBAL;
        public float _V_CW_Y_Bend_Size_GLOBAL;

        void Awake()
        {
            get = this;
        }
    }
}
