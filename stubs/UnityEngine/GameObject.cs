// Stand-in for Unity's GameObject (UnityEngine): a named, tagged holder of components with a Transform; activating it runs the engine's messages.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        // Set by DontDestroyOnLoad: a scene load leaves this root alone.
        internal bool keep;

        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            Engine.Register(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parentTransform is null || transform.parentTransform.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            Engine.RefreshTree(this);
        }

        /// <summary>
        /// The first component that is a T (subclasses too), or null.
        /// </summary>
        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                    return found;
            }
            return default(T);
        }

        /// <summary>
        /// Every component that is a T, in the order they were added (the Transform first).
        /// </summary>
        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                    found.Add(t);
            }
            return found.ToArray();
        }

        /// <summary>
        /// At play time the new component gets Awake and OnEnable at once; while a scene is being
        /// built they wait until the builder returns.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            T c = (T)System.Activator.CreateInstance(typeof(T), true);
            Engine.Attach(this, c);
            return c;
        }

        /// <summary>
        /// Calls the method on every MonoBehaviour of this object (enabled or not); an error is
        /// logged when none has it or the object is inactive, as Unity does.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy || Engine.Message(this, methodName, value) == 0)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
