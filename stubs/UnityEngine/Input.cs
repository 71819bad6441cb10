// Stand-in for Unity's Input (UnityEngine): no devices; the host presses keys and sets touches through Engine, for the next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static Touch[] currentTouches = new Touch[0];

        /// <summary>
        /// True during the one frame after the host pressed the key.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static int touchCount
        {
            get { return currentTouches.Length; }
        }

        public static Touch[] touches
        {
            get { return (Touch[])currentTouches.Clone(); }
        }

        internal static void Clear()
        {
            keysDown.Clear();
            currentTouches = new Touch[0];
        }
    }
}
