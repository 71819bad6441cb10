// Stand-in for Unity's Time (UnityEngine): the frame times and count the engine loop (Engine.Step) sets, and the time scale.
namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// The frame's length times timeScale; the fixed step (0.02) inside FixedUpdate.
        /// </summary>
        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get { return Engine.frame; } }
    }
}
