// Stand-in for UnityEngine.Resources and prefab instancing (Unity engine). Prefabs and art are not
// here: Load gives a blank placeholder of the asked type, whose serialized reference fields
// (Placeholders.Fill) get new blank objects of their types, so views run; numbers stay 0, lists empty.
// A ScriptableObject or a prefab's component whose data the game ships (data/<Type>.json beside the build) is
// filled from it; there a list of blank objects ([{}, {}]) gives a view the controls its prefab holds. A prefab
// loaded by its path takes data/Resources/<path>.json, which names the components its object holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> Loaded = new Dictionary<(string, Type), Object>();

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            var name = path.Substring(path.LastIndexOf('/') + 1);
            if (Placeholders.Ships(type)) return Placeholders.Asset(type, name);
            if (Loaded.TryGetValue((path, type), out var asset)) return asset;
            var shipped = Placeholders.ShippedPath(path) + ".json";
            if (!System.IO.File.Exists(shipped))
                asset = Placeholders.Asset(type == typeof(Object) ? typeof(GameObject) : type, name);
            else if (type == typeof(TextAsset))
                asset = new TextAsset(System.IO.File.ReadAllText(shipped)) { name = name };
            else
            {
                // A prefab the game ships (data/Resources/<path>.json): the components its object holds.
                var prefab = Placeholders.Prefab(name, System.IO.File.ReadAllText(shipped));
                asset = type == typeof(GameObject) || type == typeof(Object) ? prefab : (Object)prefab.GetComponent(type);
            }
            Loaded[(path, type)] = asset;
            return asset;
        }
        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(GameObject)); }
        /// <summary>The prefabs the game ships in that folder (data/Resources/&lt;path&gt;/&lt;name&gt;.json, each naming the components
        /// and children it holds), the same objects on every load; none where it ships none.</summary>
        public static Object[] LoadAll(string path, Type type)
        {
            var folder = Placeholders.ShippedPath(path);
            if (!System.IO.Directory.Exists(folder)) return new Object[0];
            return System.IO.Directory.GetFiles(folder, "*.json").OrderBy(f => f).Select(file =>
            {
                var name = System.IO.Path.GetFileNameWithoutExtension(file);
                if (!Loaded.TryGetValue((path + "/" + name, typeof(GameObject)), out var prefab))
                    Loaded[(path + "/" + name, typeof(GameObject))] = prefab = Placeholders.Prefab(name, System.IO.File.ReadAllText(file));
                var go = (GameObject)prefab;
                return type == typeof(GameObject) || type == typeof(Object) ? prefab : go.GetComponent(type);
            }).Where(o => o != null).ToArray();
        }
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    /// <summary>Blank stand-ins for prefabs and art that aren't here.</summary>
    public static class Placeholders
    {
        const int Depth = 4;
        static int _depth;
        // A data asset the game ships is one asset, whichever field or load names it, until the engine starts afresh.
        static readonly Dictionary<Type, Object> Shipped = new Dictionary<Type, Object>();
        internal static void Unload() { Shipped.Clear(); }
        internal static bool Filling { get { return _depth > 0 && _depth <= Depth; } }

        /// <summary>A blank asset of the type: a GameObject (with the component), a ScriptableObject or plain art object.</summary>
        public static Object Asset(Type type, string name)
        {
            if (typeof(GameObject) == type || typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract || type.IsInterface) return null;
                // A prefab whose component holds UI controls (or places a RectTransform) is a UI object, laid out by a RectTransform.
                var go = IsUi(type) ? new GameObject(name, typeof(RectTransform)) { IsAsset = true } : new GameObject(name) { IsAsset = true };
                if (type == typeof(GameObject)) return go;
                return Data(go.AddComponent(type));
            }
            return Blank(type, null, name);
        }

        static bool IsUi(Type type) => type != typeof(GameObject) && SerializedFields(type)
            .Select(f => f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType)
            .Any(t => t.Namespace == "UnityEngine.UI" && typeof(Component).IsAssignableFrom(t) || t == typeof(RectTransform));

        static Object Blank(Type type, GameObject owner, string name)
        {
            if (type.IsAbstract || type.IsInterface || type.ContainsGenericParameters) return null;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (owner == null) return Asset(type, name);
                // A part of a prefab stands in its layout as a UI element does (a RectTransform is a Transform).
                var go = new GameObject(name, typeof(RectTransform)) { IsAsset = owner.IsAsset };
                go.transform.SetParent(owner.transform, false);
                if (type == typeof(GameObject)) return go;
                return Data(go.AddComponent(type));
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                if (Shipped.TryGetValue(type, out var shipped)) return shipped;
                var so = Data(ScriptableObject.CreateInstance(type));
                if (Ships(type)) Shipped[type] = so;
                Fill(so);
                return so;
            }
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            var art = (Object)Activator.CreateInstance(type, true);
            art.name = name;
            return art;
        }

        static string DataFile(Type type) => System.IO.Path.Combine(AppContext.BaseDirectory, "data", type.Name + ".json");

        /// <summary>Where the game ships what Resources holds at that path (data/Resources/&lt;path&gt;).</summary>
        internal static string ShippedPath(string path) => System.IO.Path.Combine(AppContext.BaseDirectory, "data", "Resources", path);

        /// <summary>A prefab the game ships: a GameObject whose data names the components it holds and its children.</summary>
        internal static GameObject Prefab(string name, string json)
        {
            var go = new GameObject(name) { IsAsset = true };
            JsonUtility.FillGameObject(json, go, (type, field) => Blank(type, go, field));
            return go;
        }

        /// <summary>Whether the game ships the data of this asset type.</summary>
        internal static bool Ships(Type type) => typeof(ScriptableObject).IsAssignableFrom(type) && System.IO.File.Exists(DataFile(type));

        /// <summary>The game's own data for an asset or a prefab's component of this type, where it ships one (data/&lt;Type&gt;.json).</summary>
        static Object Data(Object target)
        {
            var data = DataFile(target.GetType());
            if (System.IO.File.Exists(data))
                JsonUtility.FromJsonOverwrite(System.IO.File.ReadAllText(data), target, (type, name) => Blank(type, (target as Component)?.gameObject, name));
            return target;
        }

        /// <summary>Fills the serialized fields of a component or asset that are still null with blank objects.</summary>
        public static void Fill(object target)
        {
            if (target == null || _depth >= Depth) return;
            _depth++;
            try
            {
                var owner = (target as Component)?.gameObject;
                foreach (var f in SerializedFields(target.GetType()))
                {
                    if (f.GetValue(target) != null) continue;
                    var value = BlankValue(f.FieldType, owner, f.Name);
                    if (value != null) f.SetValue(target, value);
                }
            }
            finally { _depth--; }
        }

        static object BlankValue(Type type, GameObject owner, string name)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (typeof(Object).IsAssignableFrom(type)) return Blank(type, owner, name);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type.IsClass && !type.IsAbstract && type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type)
                && type.GetConstructor(Type.EmptyTypes) != null && _depth < Depth)
            {
                var value = Activator.CreateInstance(type);
                Fill(value);
                return value;
            }
            return null;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                        yield return f;
        }
    }

    /// <summary>Instantiate's copy of a GameObject tree: new objects, components of the same types, fields copied
    /// and references inside the tree pointed at the copies.</summary>
    static class Cloner
    {
        public static GameObject Clone(GameObject original, Action<Transform> place = null)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, null, map, original.name + "(Clone)");
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, c.GetType(), map);
            place?.Invoke(copy.transform);
            if (copy.activeInHierarchy) EngineLoop.Activate(copy);
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map, string name)
        {
            var go = new GameObject(name) { tag = source.tag, layer = source.layer };
            if (!source.activeSelf) go.SetActive(false);
            map[source] = go;
            var t = go.AddComponent(source.transform.GetType()) as Transform;
            t.SetParent(parent, false);
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            if (source.transform is RectTransform r && t is RectTransform rt)
            {
                rt.anchoredPosition = r.anchoredPosition; rt.sizeDelta = r.sizeDelta; rt.pivot = r.pivot;
                rt.anchorMin = r.anchorMin; rt.anchorMax = r.anchorMax; rt.offsetMin = r.offsetMin; rt.offsetMax = r.offsetMax;
            }
            map[source.transform] = t;
            foreach (var c in source.Components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.Attach(go);
                go.Components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in source.transform.Children.ToList()) Copy(child.gameObject, t, map, child.name);
            return go;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (var t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    // A readonly field is never serialized: the copy keeps its own (a new dictionary, not the prefab's).
                    if (!(t == typeof(MonoBehaviour) || t == typeof(Behaviour)) && !f.IsInitOnly)
                        f.SetValue(to, Remap(f.GetValue(from), map));
            if (from is Behaviour b) ((Behaviour)to).enabledField = b.enabled;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o: return map.TryGetValue(o, out var copy) ? copy : o;
                case Array a when a.GetType().GetElementType() is Type e && typeof(Object).IsAssignableFrom(e):
                    var arr = Array.CreateInstance(e, a.Length);
                    for (var i = 0; i < a.Length; i++) arr.SetValue(Remap(a.GetValue(i), map), i);
                    return arr;
                case IList l when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var list = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in l) list.Add(Remap(item, map));
                    return list;
                // An event's listeners added at run time belong to the object they were added to, not to its copies.
                case Events.UnityEventBase e: return Activator.CreateInstance(e.GetType(), true);
                default: return value;
            }
        }
    }
}
