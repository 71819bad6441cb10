// Stand-in for Unity's Touch (UnityEngine): one finger on the screen, as the host reports it (Engine.SetTouches).
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }
}
