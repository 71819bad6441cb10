// Stand-in for Unity's player loop and scene manager (UnityEngine): the stand-in's own API for the host and the tests — scenes, one frame at a time, messages, input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        const float FixedStep = 0.02f;
        // Slack for comparing times, so a wait of 0.3 s ends after three frames of 0.1 s.
        const double Epsilon = 1e-5;
        // How long an asynchronous scene load takes, as loading a scene does on a device.
        const double AsyncLoadSeconds = 1.6;

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeat;
            public bool done;
        }

        class Handler
        {
            public MethodInfo method;
            public bool takesArg;
        }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<string> sceneOrder = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<AsyncOperation> pendingOperations = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string), Handler> handlers = new Dictionary<(Type, string), Handler>();
        static readonly Dictionary<Type, FieldInfo[]> fieldsByType = new Dictionary<Type, FieldInfo[]>();

        static bool building;
        static string pendingLoad;
        static double pendingLoadAt;
        static double time;
        static double fixedTime;
        internal static int frame;

        /// <summary>
        /// Name of the loaded scene (null before the first load).
        /// </summary>
        public static string ActiveScene { get; private set; }

        /// <summary>
        /// Every GameObject not yet destroyed, inactive ones too, in creation order.
        /// </summary>
        public static IEnumerable<GameObject> AllObjects
        {
            get { return objects.ToArray(); }
        }

        /// <summary>
        /// True while a coroutine waits for a WWW request still out; the host then runs its frames
        /// in real time so the answer can arrive.
        /// </summary>
        public static bool WaitingForWeb
        {
            get { return coroutines.Exists(co => !co.done && co.waitFor is WWW www && !www.isDone); }
        }

        // ---- Scenes ----

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
            if (!sceneOrder.Contains(name))
                sceneOrder.Add(name);
        }

        /// <summary>
        /// Loads now, as at a frame's end: destroys the roots not kept by DontDestroyOnLoad, runs
        /// the builder (Awake/OnEnable wait until it returns), wakes the new objects, then sends
        /// OnLevelWasLoaded(index) to the behaviours of active objects. Starts run in the next Step.
        /// </summary>
        public static void LoadScene(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered.");
                return;
            }

            FlushDestroys();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parentTransform is null && !go.keep)
                    DestroyNow(go);
            }
            Sweep();

            ActiveScene = name;
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }

            foreach (GameObject go in objects.ToArray())
                Activate(go);

            int index = sceneOrder.IndexOf(name);
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.gameObject.activeInHierarchy)
                    Call(mb, "OnLevelWasLoaded", index);
            }
        }

        internal static void RequestLoad(string name, AsyncOperation operation)
        {
            pendingLoad = name;
            pendingLoadAt = operation != null ? time + AsyncLoadSeconds : 0;
            if (operation != null)
                pendingOperations.Add(operation);
        }

        // ---- The frame ----

        /// <summary>
        /// One frame of dt seconds: pending Starts, fixed steps of 0.02 s out of the scaled time,
        /// Update, invokes, coroutines, tweens, LateUpdate, deferred destroys, a pending scene
        /// load; then the keys and touches of this frame are cleared.
        /// </summary>
        public static void Step(float dt)
        {
            frame++;
            float scaled = dt * Time.timeScale;
            time += scaled;
            Time.unscaledDeltaTime = dt;

            RunStarts();
            fixedTime += scaled;
            while (fixedTime + Epsilon >= FixedStep)
            {
                fixedTime -= FixedStep;
                Time.deltaTime = FixedStep;
                Broadcast("FixedUpdate");
            }
            Time.deltaTime = scaled;

            RunStarts();
            Broadcast("Update");
            RunInvokes();
            RunCoroutines();
            DG.Tweening.DOTween.Step(Time.deltaTime);
            Broadcast("LateUpdate");

            FlushDestroys();
            if (pendingLoad != null && time + Epsilon >= pendingLoadAt)
            {
                string name = pendingLoad;
                pendingLoad = null;
                LoadScene(name);
                foreach (AsyncOperation operation in pendingOperations)
                    operation.isDone = true;
                pendingOperations.Clear();
            }
            Input.Clear();
        }

        static void RunStarts()
        {
            while (pendingStarts.Count > 0)
            {
                MonoBehaviour[] list = pendingStarts.ToArray();
                pendingStarts.Clear();
                foreach (MonoBehaviour mb in list)
                {
                    if (mb.live && !mb.started)
                    {
                        mb.started = true;
                        Call(mb, "Start", null);
                    }
                }
            }
        }

        static void Broadcast(string method)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.live && mb.started)
                    Call(mb, method, null);
            }
        }

        // ---- Input ----

        /// <summary>
        /// Input.GetKeyDown(key) is true during the next Step only.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        /// <summary>
        /// Input.touchCount and Input.touches give these during the next Step only.
        /// </summary>
        public static void SetTouches(params Touch[] touches)
        {
            Input.currentTouches = touches ?? new Touch[0];
        }

        // ---- Messages ----

        /// <summary>
        /// Calls the method (any visibility, no parameter or one, which gets arg) on every
        /// MonoBehaviour of target, enabled or not; returns how many had it.
        /// </summary>
        public static int Message(GameObject target, string method, object arg)
        {
            int receivers = 0;
            foreach (Component c in target.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed && Call(mb, method, arg))
                    receivers++;
            }
            return receivers;
        }

        // The method of that name on the script's class or a base class below MonoBehaviour.
        static Handler Find(Type type, string method)
        {
            Handler handler;
            if (handlers.TryGetValue((type, method), out handler))
                return handler;

            for (Type t = type; handler == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int parameters = m.GetParameters().Length;
                    if (m.Name == method && parameters <= 1 && !m.IsGenericMethodDefinition)
                    {
                        handler = new Handler { method = m, takesArg = parameters == 1 };
                        break;
                    }
                }
            }
            handlers[(type, method)] = handler;
            return handler;
        }

        // Calls the method if the script has it; an exception is logged, as Unity does, and the loop goes on.
        static bool Call(MonoBehaviour mb, string method, object arg)
        {
            Handler handler = Find(mb.GetType(), method);
            if (handler == null)
                return false;
            try
            {
                handler.method.Invoke(mb, handler.takesArg ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            catch (ArgumentException e)
            {
                Debug.LogError(mb.GetType().Name + "." + method + ": " + e.Message);
            }
            return true;
        }

        // ---- Life cycle ----

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.owner = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                Refresh(mb);
            }
        }

        /// <summary>
        /// Brings a behaviour in line with its object and enabled flag: Awake once when first
        /// active, OnEnable/OnDisable on each change. Nothing while a scene is being built.
        /// </summary>
        internal static void Refresh(MonoBehaviour mb)
        {
            if (building || mb.destroyed)
                return;
            if (!mb.awoken && mb.gameObject.activeInHierarchy)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            bool live = mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed;
            if (live && !mb.live)
            {
                mb.live = true;
                Call(mb, "OnEnable", null);
                if (!mb.started)
                    pendingStarts.Add(mb);
            }
            else if (!live && mb.live)
            {
                mb.live = false;
                Call(mb, "OnDisable", null);
            }
        }

        static void Activate(GameObject go)
        {
            if (building || go.destroyed)
                return;
            if (!go.activeInHierarchy)
                StopCoroutines(go);
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                    Refresh(mb);
            }
        }

        /// <summary>
        /// After activeInHierarchy may have changed for go and its children.
        /// </summary>
        internal static void RefreshTree(GameObject go)
        {
            if (building)
                return;
            Activate(go);
            foreach (Transform child in go.transform.children.ToArray())
                RefreshTree(child.gameObject);
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go is null)
                return;
            if (!(go.transform.parentTransform is null))
            {
                Debug.Log("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.keep = true;
        }

        // ---- Destroy ----

        internal static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed || toDestroy.Contains(obj))
                return;
            toDestroy.Add(obj);
        }

        static void FlushDestroys()
        {
            while (toDestroy.Count > 0)
            {
                Object[] list = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object obj in list)
                    DestroyNow(obj);
            }
            Sweep();
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                List<GameObject> tree = new List<GameObject>();
                Collect(go, tree);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is MonoBehaviour mb && mb.live)
                        {
                            mb.live = false;
                            Call(mb, "OnDisable", null);
                        }
                    }
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is MonoBehaviour mb && mb.awoken)
                            Call(mb, "OnDestroy", null);
                    }
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.components)
                        c.destroyed = true;
                    g.destroyed = true;
                    StopCoroutines(g);
                }
                if (!(go.transform.parentTransform is null))
                    go.transform.parentTransform.children.Remove(go.transform);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component component)
            {
                if (component is MonoBehaviour mb)
                {
                    if (mb.live)
                    {
                        mb.live = false;
                        Call(mb, "OnDisable", null);
                    }
                    if (mb.awoken)
                        Call(mb, "OnDestroy", null);
                }
                component.owner.components.Remove(component);
                component.destroyed = true;
                StopCoroutines(co => ReferenceEquals(co.owner, component));
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.children)
                Collect(child.gameObject, tree);
        }

        // Drops what belongs to destroyed objects from the engine's lists.
        static void Sweep()
        {
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            invokes.RemoveAll(i => i.target.destroyed);
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float repeat)
        {
            if (Find(mb.GetType(), method) == null)
            {
                Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + method + " couldn't be called.");
                return;
            }
            invokes.Add(new Invocation { target = mb, method = method, due = time + delay, repeat = repeat });
        }

        static void RunInvokes()
        {
            foreach (Invocation invocation in invokes.ToArray())
            {
                if (invocation.done || invocation.target.destroyed || invocation.due > time + Epsilon)
                    continue;
                if (invocation.repeat > 0f)
                    invocation.due += invocation.repeat;
                else
                    invocation.done = true;
                Call(invocation.target, invocation.method, null);
            }
            invokes.RemoveAll(i => i.done || i.target.destroyed);
        }

        // ---- Coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null)
                throw new NullReferenceException("routine is null");
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = mb, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, string method)
        {
            Handler handler = Find(mb.GetType(), method);
            if (handler == null || handler.takesArg)
            {
                Debug.LogError("Coroutine '" + method + "' couldn't be started!");
                return null;
            }
            return StartCoroutine(mb, (IEnumerator)handler.method.Invoke(mb, null));
        }

        // Runs the routine to its next yield and notes what it waits for.
        static void Advance(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (co.done)
                return;
            if (!more)
            {
                Finish(co);
                return;
            }

            object yielded = co.routine.Current;
            co.yieldFrame = frame;
            if (yielded is IEnumerator nested)
                yielded = StartCoroutine(co.owner, nested);
            co.waitFor = yielded;
            if (yielded is WaitForSeconds wait)
                co.resumeTime = time + wait.seconds;
        }

        // A finished coroutine lets the ones waiting for it go on at once.
        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
            foreach (Coroutine waiting in coroutines.ToArray())
            {
                if (!waiting.done && ReferenceEquals(waiting.waitFor, co))
                    Advance(waiting);
            }
        }

        static bool Ready(Coroutine co)
        {
            if (co.yieldFrame == frame)
                return false;
            object wait = co.waitFor;
            if (wait is WaitForSeconds)
                return time + Epsilon >= co.resumeTime;
            if (wait is WWW www)
                return www.isDone;
            if (wait is AsyncOperation operation)
                return operation.isDone;
            if (wait is Coroutine other)
                return other.done;
            return true;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && Ready(co))
                    Advance(co);
            }
        }

        // Ends every coroutine of the object's behaviours (it went inactive or is destroyed).
        static void StopCoroutines(GameObject go)
        {
            StopCoroutines(co => ReferenceEquals(co.owner.gameObject, go));
        }

        static void StopCoroutines(Predicate<Coroutine> which)
        {
            foreach (Coroutine co in coroutines)
            {
                if (which(co))
                    co.done = true;
            }
            coroutines.RemoveAll(co => co.done);
        }

        // ---- Instantiate ----

        /// <summary>
        /// A deep copy of the object (or the component's object) with its children and
        /// components; references inside the copied tree point at the copies. At play time the
        /// copies get Awake and OnEnable at once.
        /// </summary>
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source is null)
                throw new NotSupportedException("Only GameObjects and components can be instantiated here.");

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.localRotation = rotation ?? source.transform.rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component c && !(c is Transform))
                    CopyFields(c, (Component)pair.Value, map);
            }
            foreach (Object o in map.Values)
            {
                if (o is MonoBehaviour mb)
                    behaviours.Add(mb);
            }
            RefreshTree(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.active = source.active;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            if (!(parent is null))
            {
                go.transform.parentTransform = parent;
                parent.children.Add(go.transform);
            }
            foreach (Component c in source.components)
            {
                if (c is Transform)
                    continue;
                Component copy = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
                copy.owner = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        // Every instance field from the component's class down to (not including) Component,
        // except the engine's own state on MonoBehaviour.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            FieldInfo[] fields;
            Type type = from.GetType();
            if (!fieldsByType.TryGetValue(type, out fields))
            {
                List<FieldInfo> list = new List<FieldInfo>();
                for (Type t = type; t != typeof(Component); t = t.BaseType)
                {
                    if (t != typeof(MonoBehaviour))
                        list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                }
                fields = list.ToArray();
                fieldsByType[type] = fields;
            }
            foreach (FieldInfo f in fields)
                f.SetValue(to, Remap(f.GetValue(from), map));
        }

        // Objects inside the copied tree become their copies; arrays and lists become new ones
        // (their Object elements remapped); anything else is shared.
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                Object copy;
                return map.TryGetValue(o, out copy) ? copy : o;
            }
            if (value is Array array && array.Rank == 1)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    if (copy.GetValue(i) is Object element)
                        copy.SetValue(Remap(element, map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object element in list)
                    copy.Add(element is Object e ? Remap(e, map) : element);
                return copy;
            }
            return value;
        }

        // ---- Tests ----

        /// <summary>
        /// Forgets every object (they compare equal to null from now on), pending loads, invokes,
        /// coroutines, tweens and input; timeScale back to 1; PlayerPrefs read again on next use.
        /// The registered scene builders stay.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                foreach (Component c in go.components)
                    c.destroyed = true;
                go.destroyed = true;
            }
            foreach (Coroutine co in coroutines)
                co.done = true;
            objects.Clear();
            behaviours.Clear();
            pendingStarts.Clear();
            invokes.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            pendingOperations.Clear();
            pendingLoad = null;
            ActiveScene = null;
            building = false;
            time = 0;
            fixedTime = 0;
            frame = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            Time.unscaledDeltaTime = 0f;
            Input.Clear();
            DG.Tweening.DOTween.KillAll();
            PlayerPrefs.Reload();
        }
    }
}
