// Stand-in for Unity's Coroutine (UnityEngine): a running routine of a MonoBehaviour; the engine loop (Engine) resumes it; yielding it waits for its end.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        // What it last yielded, the frame it did so, and when a WaitForSeconds ends (scaled time).
        internal object waitFor;
        internal int yieldFrame;
        internal double resumeTime;
        internal bool done;

        internal Coroutine()
        {
        }
    }
}
