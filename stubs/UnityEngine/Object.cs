// Stand-in for the Unity engine: not the engine, only what the game's scripts call, so that they run here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's Object and GameObject over one scene list kept by EngineHost: creating,
    /// cloning, activating and destroying objects update that list and call Awake and OnEnable on
    /// their components.
    /// </summary>
    public class Object
    {
        string m_Name;
        internal bool destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        internal Object CloneFields()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>
        /// False when null or destroyed.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        /// <summary>
        /// Clones the object, its components' field values and its children; the clone is active
        /// like the original and is awakened.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Clone();
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.Activated();
            return clone;
        }

        /// <summary>
        /// A component leaves its GameObject; a GameObject goes with its components and children.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Destroy acts at once here, taking the component or object away before the call
            // returns, whereas Unity waits until the end of the frame.
            Component component = obj as Component;
            if (component != null)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
                component.Call("OnDestroy");
            }
            else
            {
                ((GameObject)obj).DestroyAll();
            }
        }

        /// <summary>
        /// The first live component of type T on an active GameObject, or null.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Component
        {
            foreach (GameObject go in EngineHost.objects.ToArray())
            {
                T found = go.activeInHierarchy ? go.GetComponent<T>() : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; }

        internal bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
            Attach(transform);
            EngineHost.objects.Add(this);
        }

        /// <summary>
        /// Activating an inactive object runs Awake and OnEnable on it and its active children.
        /// </summary>
        public void SetActive(bool value)
        {
            // Deactivating calls no OnDisable on any component here, unlike Unity.
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive)
            {
                Activated();
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (activeInHierarchy)
            {
                component.Wake();
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Itself first, then its children depth first; inactive ones only when asked.
        /// </summary>
        public T GetComponentInChildren<T>(bool includeInactive = false) where T : Component
        {
            return Found<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return Found<T>(false).ToArray();
        }

        IEnumerable<T> Found<T>(bool includeInactive) where T : Component
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return Enumerable.Empty<T>();
            }
            return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.Found<T>(includeInactive)));
        }

        /// <summary>
        /// Serialized UnityEvent fields that are null get an empty event, as the engine's loading does.
        /// </summary>
        void Attach(Component component)
        {
            component.gameObject = this;
            component.awoken = false;
            component.started = false;
            components.Add(component);
            foreach (var field in component.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
            {
                bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), true);
                if (serialized && field.FieldType == typeof(Events.UnityEvent) && field.GetValue(component) == null)
                {
                    field.SetValue(component, new Events.UnityEvent());
                }
            }
        }

        internal void Activated()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component component in components.ToArray())
            {
                component.Wake();
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Activated();
            }
        }

        internal GameObject Clone()
        {
            // The clone keeps the original's name here, while Unity's Instantiate adds "(Clone)"
            // to it.
            var clone = new GameObject(name);
            clone.activeSelf = activeSelf;
            clone.transform.position = transform.position;
            clone.transform.rotation = transform.rotation;
            clone.transform.localScale = transform.localScale;
            foreach (Component component in components)
            {
                if (component != transform)
                {
                    clone.Attach((Component)component.CloneFields());
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone().transform.parent = clone.transform;
            }
            return clone;
        }

        internal void DestroyAll()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyAll();
            }
            foreach (Component component in components.ToArray())
            {
                Destroy(component);
            }
            transform.parent = null;
            destroyed = true;
            EngineHost.objects.Remove(this);
        }
    }
}
