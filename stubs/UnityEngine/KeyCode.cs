// Stand-in for Unity's KeyCode (UnityEngine): the keys the scripts ask about, with Unity's numbers.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        A = 97,
        D = 100,
        R = 114,
        S = 115,
        W = 119,
        UpArrow = 273,
        RightArrow = 275,
        LeftArrow = 276,
        Mouse0 = 323,
        Mouse1 = 324
    }
}
