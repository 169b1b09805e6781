// Stand-in for UnityEngine.Object (Unity engine): names, instance ids, Instantiate/Destroy, and the
// "destroyed object equals null" rule. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags
    {
        None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8,
        DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61
    }

    public partial class Object
    {
        static int _nextId;
        readonly int _id = ++_nextId;
        string _name;
        internal bool Destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return _id; }
        public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }
        public override int GetHashCode() { return _id; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.Destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(b, null)) return !Alive(a);
            if (ReferenceEquals(a, null)) return !Alive(b);
            return false;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!Alive(obj)) return;
            if (t > 0f) { EngineLoop.After(t, () => Destroy(obj)); return; }
            // A Destroy without delay marks the object destroyed at once here, so it equals null
            // straight away. Unity defers the actual destruction until after the current Update
            // loop, and until then the object is still alive there.
            obj.OnDestroyed();
        }
        public static void DestroyImmediate(Object obj) { Destroy(obj); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { Destroy(obj); }
        internal virtual void OnDestroyed() { Destroyed = true; }
        public static void DontDestroyOnLoad(Object target) { EngineLoop.KeepOnLoad(target); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            var copy = Instantiate(original);
            TransformOf(copy)?.SetParent(parent, worldPositionStays);
            return copy;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            // As Unity does, the copy stands at its place under its parent before it wakes.
            return (T)Instantiate(original, t => { t.SetParent(parent, true); t.position = position; t.rotation = rotation; });
        }
        public static Object Instantiate(Object original, Transform parent) { return Instantiate<Object>(original, parent); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate<Object>(original, position, rotation); }

        public static Object Instantiate(Object original) { return Instantiate(original, (Action<Transform>)null); }

        static Object Instantiate(Object original, Action<Transform> place)
        {
            if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
            // A GameObject or Component is copied through Cloner with its whole object. Any other
            // Object is copied member by member, with fields shared by reference.
            if (original is GameObject go) return Cloner.Clone(go, place);
            if (original is Component c) return Cloner.Clone(c.gameObject, place).GetComponent(c.GetType());
            var copy = (Object)original.MemberwiseClone();
            copy.Destroyed = false;
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static Transform TransformOf(Object o)
        {
            return o is GameObject g ? g.transform : o is Component c ? c.transform : null;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T FindObjectOfType<T>(bool includeInactive) where T : Object { return FindObjectsOfType<T>(includeInactive).FirstOrDefault(); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType<T>(false); }
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            return FindObjectsOfType(typeof(T), includeInactive).Cast<T>().ToArray();
        }
        public static Object[] FindObjectsOfType(Type type) { return FindObjectsOfType(type, false); }
        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            var found = new List<Object>();
            foreach (var go in EngineLoop.SceneObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                found.AddRange(go.Components.Where(type.IsInstanceOfType));
            }
            return found.ToArray();
        }
    }
}
