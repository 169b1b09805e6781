// Stand-in for UnityEngine.GameObject (Unity engine): a named object holding components in a
// transform hierarchy, with SetActive and the component look-ups. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        bool _activeSelf = true;
        internal bool IsAsset;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            var t = components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform);
            var transform = (Transform)Activator.CreateInstance(t, true);
            transform.Attach(this);
            Components.Add(transform);
            EngineLoop.Register(this);
            foreach (var c in components.Where(c => !typeof(Transform).IsAssignableFrom(c))) AddComponent(c);
        }

        public Transform transform { get { return (Transform)Components[0]; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        /// <summary>
        /// Always the active scene in this stub, unlike Unity, where it is the scene the object
        /// belongs to.
        /// </summary>
        public UnityEngine.SceneManagement.Scene scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene(); } }
        /// <summary>
        /// Compares the strings only, unlike Unity, which also reports an error when the tag is not
        /// defined in the project; a misspelled tag just gives false here.
        /// </summary>
        public bool CompareTag(string value) { return tag == value; }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            var before = Behaviours(true).Where(b => b.isActiveAndEnabled).ToList();
            _activeSelf = value;
            if (value) EngineLoop.Activate(this);
            else foreach (var b in before) EngineLoop.Send(b, "OnDisable");
        }

        internal IEnumerable<MonoBehaviour> Behaviours(bool children)
        {
            var list = children ? GetComponentsInChildren<Component>(true) : Components.ToArray();
            return list.OfType<MonoBehaviour>();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType.IsInstanceOfType(transform)) return transform;
                var replacement = (Transform)Activator.CreateInstance(componentType, true);
                replacement.TakeOver(transform);
                Components[0] = replacement;
                return replacement;
            }
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var required in r.Required.Where(t => t != null && !t.IsAbstract && GetComponent(t) == null))
                    AddComponent(required);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.Attach(this);
            Components.Add(c);
            if (IsAsset || Placeholders.Filling) Placeholders.Fill(c);
            EngineLoop.Added(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return Components.FirstOrDefault(type.IsInstanceOfType); }
        public Component GetComponent(string type) { return Components.FirstOrDefault(c => c.GetType().Name == type); }
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
        public T[] GetComponents<T>() { return Components.OfType<T>().ToArray(); }
        public Component[] GetComponents(Type type) { return Components.Where(type.IsInstanceOfType).ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type, false).FirstOrDefault(); }
        public Component GetComponentInChildren(Type type, bool includeInactive) { return GetComponentsInChildren(type, includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var found = new List<Component>();
            Collect(this, type, includeInactive, found);
            return found.ToArray();
        }
        static void Collect(GameObject go, Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.Components.Where(type.IsInstanceOfType));
            foreach (var child in go.transform.Children) Collect(child.gameObject, type, includeInactive, found);
        }
        public T GetComponentInParent<T>() { return GetComponentsInParent<T>().FirstOrDefault(); }
        public T GetComponentInParent<T>(bool includeInactive) { return GetComponentsInParent<T>(includeInactive).FirstOrDefault(); }
        public Component GetComponentInParent(Type type) { return GetComponentsInParent(type, true).FirstOrDefault(); }
        /// <summary>
        /// Passes true, so this overload and the GetComponentInParent overloads without a flag
        /// include inactive parents, unlike Unity, whose default for them leaves inactive objects
        /// out.
        /// </summary>
        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(true); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return GetComponentsInParent(typeof(T), includeInactive).Cast<T>().ToArray(); }
        public Component[] GetComponentsInParent(Type type, bool includeInactive)
        {
            var found = new List<Component>();
            for (var t = transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) found.AddRange(t.gameObject.Components.Where(type.IsInstanceOfType));
            return found.ToArray();
        }

        public void SendMessage(string methodName) { foreach (var c in Components) EngineLoop.Send(c, methodName); }
        /// <summary>
        /// The options are ignored, so a missing receiver never raises an error here, unlike Unity
        /// with RequireReceiver.
        /// </summary>
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName); }

        public static GameObject Find(string name)
        {
            return EngineLoop.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && (g.name == name || g.transform.Path() == name.TrimStart('/')));
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineLoop.SceneObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
        /// <summary>
        /// Gives an object with only a Transform and the primitive's name, unlike Unity, which also
        /// adds a mesh filter, a renderer and a collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type) { return new GameObject(type.ToString()); }

        internal override void OnDestroyed()
        {
            foreach (var child in transform.Children.ToList()) child.gameObject.OnDestroyed();
            foreach (var c in Components.ToList()) c.OnDestroyed();
            transform.SetParent(null);
            base.OnDestroyed();
            EngineLoop.Unregister(this);
        }
    }

    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
