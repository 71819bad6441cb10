// Stand-in for Unity's MonoBehaviour (UnityEngine): a script component; the engine loop (Engine) calls its messages, invokes and coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Engine state: Awake done, OnEnable called (and no OnDisable since), Start done.
        internal bool awoken;
        internal bool live;
        internal bool started;

        /// <summary>
        /// Calls the method by name after time seconds of scaled time, even if this behaviour is
        /// disabled or its object inactive by then; dropped if it is destroyed.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }

        /// <summary>
        /// Runs the routine to its first yield now, then on per what it yields. Stops when the
        /// object goes inactive or this behaviour is destroyed.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Engine.StartCoroutine(this, methodName);
        }
    }
}
