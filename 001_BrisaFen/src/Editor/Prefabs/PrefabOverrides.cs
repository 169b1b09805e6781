/*
 * Keeps prefab override data on a MonoBehaviour as a tree: ObjectOverride entries for GameObjects,
 * each holding ComponentOverride entries, each holding PropertyOverride entries. Objects are
 * stored by a name path from just below the hierarchy's root, and components by type name plus
 * their ordinal among same-type components. After the hierarchy is rebuilt, UpdateAll resolves
 * those paths back to live objects, drops object entries that no longer resolve and rebinds the
 * rest. The Get methods create missing levels when createIfNull is set. The first creating lookup
 * on an empty list converts legacy PrefabOverrideObject data into the new format and clears the
 * legacy list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BrisaFen.Editor.Prefabs.Overrides;
using Object = UnityEngine.Object;

namespace BrisaFen.Editor.Prefabs
{
    [SaveInParent]
    [ExecuteInEditMode]
    public sealed class PrefabOverrides : MonoBehaviour
    {
        /// <summary>
        /// OnEnable creates this list when it is null, and so does each Get method.
        /// </summary>
        [SerializeField]
        private List<ObjectOverride> _objects;

        [SerializeField]
        [HideInInspector]
        private List<PrefabOverrideObject> _overrideObjects;

        public ObjectOverride[] Objects
        {
            // Returns a copy, so changing the array does not change the stored list.
            get { return _objects == null ? new ObjectOverride[0] : _objects.ToArray(); }
        }

        /// <summary>
        /// Gets overrides that use the deprecated/old format.
        /// </summary>
        public List<PrefabOverrideObject> GetCompatibilityOverrides()
        {
            return _overrideObjects;
        }

        /// <summary>
        /// Walks both lists from the end so that RemoveAt does not shift entries still to be
        /// visited. Object overrides whose path no longer resolves are dropped. Legacy entries are
        /// dropped only when their Target compares equal to null, which for Unity objects includes
        /// destroyed ones.
        /// </summary>
        public void UpdateAll()
        {
            if (_objects != null && _objects.Count > 0)
            {
                for (int i = _objects.Count - 1; i >= 0; --i)
                {
                    if (UpdateObjectOverride(_objects[i]))
                    {
                        _objects.RemoveAt(i);
                    }
                }
            }

            if (_overrideObjects != null && _overrideObjects.Count > 0)
            {
                for (int i = _overrideObjects.Count - 1; i >= 0; --i)
                {
                    if (_overrideObjects[i].Target == null)
                    {
                        _overrideObjects.RemoveAt(i);
                    }
                }
            }
        }

        public ObjectOverride AddObjectOverride(GameObject target)
        {
            return GetObjectOverride(target, createIfNull: true);
        }

        public ComponentOverride AddComponentOverride(Object target)
        {
            return GetComponentOverride(target, createIfNull: true);
        }

        public PropertyOverride AddPropertyOverride(Object target, string property)
        {
            return GetPropertyOverride(target, property, createIfNull: true);
        }

        /// <summary>
        /// Re-attaches a detached ObjectOverride. Its path must resolve under this hierarchy's
        /// root, otherwise null is returned and nothing is stored. Its components go through
        /// Add(ComponentOverride) before the object itself is rebound and appended.
        /// </summary>
        public ObjectOverride Add(ObjectOverride objectOverride)
        {
            if (objectOverride == null)
                return null;

            var target = FindTarget(objectOverride.Target, objectOverride.GuidPath);
            if (target == null)
                return null;

            foreach (var component in objectOverride.Components)
                Add(component);

            objectOverride.Update(target);

            _objects.Add(objectOverride);

            return objectOverride;
        }

        /// <summary>
        /// Attaches only when an object override already exists for the component's GameObject,
        /// because the lookup is made without createIfNull. Target must be a Component, or the cast
        /// throws. The component is re-found by Type and Index, and each property is re-added
        /// before the target is rebound.
        /// </summary>
        public ComponentOverride Add(ComponentOverride componentOverride)
        {
            if (componentOverride == null)
                return null;

            var objectOverride = GetObjectOverride(((Component)componentOverride.Target).gameObject);
            if (objectOverride == null)
                return null;

            if (!componentOverride.IsOverridden)
                return null;

            var target = FindTarget(((Component)componentOverride.Target).gameObject, componentOverride.Type, componentOverride.Index);
            if (target == null)
                return null;

            foreach (var property in componentOverride.Properties)
                Add((Component)target, property);

            componentOverride.UpdateTarget(target);

            objectOverride.Add(componentOverride);

            return componentOverride;
        }

        /// <summary>
        /// Needs an existing object override and component override for target; nothing is created
        /// here. The ComponentOverride may keep an earlier entry with the same PropertyPath, but
        /// the argument is returned either way.
        /// </summary>
        public PropertyOverride Add(Object target, PropertyOverride propertyOverride)
        {
            if (target == null || propertyOverride == null)
                return null;

            var objectOverride = GetObjectOverride(((Component)target).gameObject);
            if (objectOverride == null)
                return null;

            var componentOverride = objectOverride.FindComponentOverride(target);
            if (componentOverride == null)
                return null;

            if (!componentOverride.IsOverridden)
                return null;

            componentOverride.Add(propertyOverride);

            return propertyOverride;
        }

        /// <summary>
        /// Returns true whenever the list exists, whether or not the entry was in it.
        /// </summary>
        public bool Remove(ObjectOverride objectOverride)
        {
            if (_objects == null)
                return false;

            _objects.Remove(objectOverride);

            return true;
        }

        public bool Remove(ComponentOverride componentOverride)
        {
            if (_objects == null)
                return false;

            foreach (var objectOverride in _objects)
                if (objectOverride.Remove(componentOverride))
                    return true;

            return false;
        }

        public bool Remove(PropertyOverride propertyOverride)
        {
            if (_objects == null)
                return false;

            foreach (var objectOverride in _objects)
                foreach (var componentOverride in objectOverride.Components)
                    if (componentOverride.Remove(propertyOverride))
                        return true;

            return false;
        }

        /// <summary>
        /// Matches are found with ObjectOverride.IsReference. Without createIfNull, a miss returns
        /// null.
        /// </summary>
        public ObjectOverride GetObjectOverride(GameObject target, bool createIfNull = false)
        {
            if (_objects == null)
                _objects = new List<ObjectOverride>();

            var objectOverride = _objects.Find(o => o.IsReference(target));
            if (objectOverride != null || !createIfNull)
                return objectOverride;

            // Conversion runs only while the new list is empty and the legacy list holds entries,
            // and the legacy list is cleared afterwards. Each converted object is keyed by PathTo.
            // Each of its components gets its index from ComponentIndexOf and keeps its
            // properties.
            if (_objects.Count == 0 && _overrideObjects != null && _overrideObjects.Count > 0)
            {
                foreach (var overrideObject in _overrideObjects)
                {
                    // Entries without a live Target are skipped.
                    if (overrideObject.Target == null)
                        continue;

                    objectOverride = new ObjectOverride(PathTo(overrideObject.Target.transform));

                    foreach (var component in overrideObject.Components)
                    {
                        var componentOverride = new ComponentOverride(component.Target, ComponentIndexOf(component.Target));

                        foreach (var property in component.Properties)
                            componentOverride.Add(property);

                        objectOverride.Add(componentOverride);
                    }

                    _objects.Add(objectOverride);
                }

                _overrideObjects.Clear();

                // The converted entries may already include the requested target. If they do not,
                // a fresh entry is created below.
                objectOverride = _objects.Find(o => o.IsReference(target));
                if (objectOverride != null)
                    return objectOverride;
            }

            objectOverride = new ObjectOverride(PathTo(target.transform));

            _objects.Add(objectOverride);

            return objectOverride;
        }

        /// <summary>
        /// Creating a component override also creates its object override when needed. Without
        /// createIfNull, a missing level at either point yields null.
        /// </summary>
        public ComponentOverride GetComponentOverride(Object target, bool createIfNull = false)
        {
            if (_objects == null)
                _objects = new List<ObjectOverride>();

            var objectOverride = GetObjectOverride(((Component)target).gameObject, createIfNull);
            if (objectOverride == null)
                return null;

            var componentOverride = objectOverride.FindComponentOverride(target);
            if (componentOverride != null || !createIfNull)
                return componentOverride;

            componentOverride = new ComponentOverride(target, ComponentIndexOf(target));

            objectOverride.Add(componentOverride);

            return componentOverride;
        }

        /// <summary>
        /// Unlike the component level, a missing ComponentOverride is never created here, so a
        /// property can only be created on a component that already has one.
        /// </summary>
        public PropertyOverride GetPropertyOverride(Object target, string property, bool createIfNull = false)
        {
            if (_objects == null)
                _objects = new List<ObjectOverride>();

            var objectOverride = GetObjectOverride(((Component)target).gameObject, createIfNull);
            if (objectOverride == null)
                return null;

            var componentOverride = objectOverride.FindComponentOverride(target);
            if (componentOverride == null)
                return null;

            var propertyOverride = componentOverride.FindPropertyOverride(property);
            if (propertyOverride != null || !createIfNull)
                return propertyOverride;

            propertyOverride = new PropertyOverride(property);
            componentOverride.Add(propertyOverride);

            return propertyOverride;
        }

        /// <summary>
        /// Builds a '/'-joined name path that leaves out the root. For Root &gt; A &gt; B, B gives
        /// "A/B", and the root itself gives an empty string, which FindTarget maps back to the
        /// root.
        /// </summary>
        private string PathTo(Transform target)
        {
            var path = "";

            while (target.parent != null)
            {
                path = target.name + (path == "" ? "" : "/" + path);
                target = target.parent;
            }

            return path;
        }

        private int ChildIndexOf(Transform target)
        {
            if (target.parent == null)
                return 0;

            for (int i = 0; i < target.parent.childCount; ++i)
                if (target.parent.GetChild(i) == target)
                    return i;

            return -1;
        }

        private string[] GuidPathTo(Transform target)
        {
            var path = new string[0];

            while (target.parent != null)
            {
                path = ArrayUtility.Insert(path, 0, target.name);
                target = target.parent;
            }

            return path;
        }

        /// <summary>
        /// Counts only earlier components with the same full type name. With Transform,
        /// BoxCollider, Rigidbody, BoxCollider, the last collider gets 1. FindTarget(GameObject,
        /// string, int) reverses this by filtering to that type and indexing into the result.
        /// </summary>
        private int ComponentIndexOf(Object target)
        {
            var type = target.GetType().ToString();

            var components = ((Component)target).GetComponents<Component>();

            var index = 0;
            for (int i = 0; i < components.Length; ++i)
            {
                if (components[i] == target)
                    return index;

                if (components[i].GetType().ToString() == type)
                    ++index;
            }

            return -1;
        }

        /// <summary>
        /// Returns the index-th child with that name, counting only same-named children, or null
        /// when fewer than index+1 exist. A null parent yields null, which lets a failed step in
        /// FindTarget carry null down the rest of the path.
        /// </summary>
        private Transform FindChildAtIndex(Transform parent, string name, int index)
        {
            if (parent == null || name == null) return null;

            var potentials = new List<Transform>();
            for (int i = 0; i < parent.childCount; ++i)
            {
                var child = parent.GetChild(i);
                if (child.name != name)
                    continue;

                potentials.Add(child);
            }

            return potentials.Count <= index ? null : potentials[index];
        }

        /// <summary>
        /// Splits on '*' and reads the last piece as the index: "A/B*2" gives path "A/B" and index
        /// 2, and a string without '*' gives itself and 0. If the last piece is not a number, the
        /// whole source is kept and int.TryParse leaves index at 0. With several '*', the pieces
        /// before the last are joined with '/'.
        /// </summary>
        private void ExtractIndex(string source, out string path, out int index)
        {
            // just a path, no index provided, just return it
            var split = source.Split('*');
            if (split.Length == 1)
            {
                path = source;
                index = 0;
                return;
            }

            if (!int.TryParse(split[split.Length - 1], out index))
            {
                path = source;
                return;
            }

            path = "";
            for (int i = 0; i < split.Length - 1; ++i)
                path += split[i] + (i == split.Length - 2 ? "" : "/");
        }

        /// <summary>
        /// Tries the name array first, walking it from the root. If any step finds no child, every
        /// later step yields null and the string path is used instead. The string path takes the
        /// first child with each name.
        /// </summary>
        private GameObject FindTarget(string path, string[] guidPath)
        {
            if (guidPath != null && guidPath.Length > 0)
            {
                // Paths are stored from just below the hierarchy's root, so they resolve from it.
                var guidTarget = transform.root;

                foreach (var s in guidPath)
                    guidTarget = FindChildAtIndex(guidTarget, s, 0);

                if (guidTarget != null)
                    return guidTarget.gameObject;
            }

            string left; int index;
            ExtractIndex(path, out left, out index);

            // An empty path stands for the hierarchy's root itself.
            if (left == "")
                return transform.root.gameObject;

            var split = left.Split('/');

            var target = transform.root;

            foreach (var s in split)
                target = FindChildAtIndex(target, s, 0);

            return target != null ? target.gameObject : null;
        }

        /// <summary>
        /// Returns null for an empty type, a negative index, or an index past the last match.
        /// </summary>
        private Object FindTarget(GameObject target, string type, int index)
        {
            if (string.IsNullOrEmpty(type) || index < 0)
                return null;

            var matching = target.GetComponents<Component>().Where(c => c.GetType().ToString() == type).ToArray();

            return index >= matching.Length ? null : matching[index];
        }

        /// <summary>
        /// Returns true when the object can no longer be found, which is how UpdateAll decides to
        /// drop it.
        /// </summary>
        private bool UpdateObjectOverride(ObjectOverride objectOverride)
        {
            var target = FindTarget(objectOverride.Target, objectOverride.GuidPath);
            if (target == null)
                return true;

            foreach (var component in objectOverride.Components)
                UpdateComponentOverride(target, component);

            objectOverride.Update(target);

            return false;
        }

        /// <summary>
        /// Re-finds the component by Type and Index and makes sure PrefabOverride has it
        /// registered. It then re-adds its property overrides, and only after that rebinds Target.
        /// A component that cannot be found, or one not marked as overridden, is left untouched.
        /// </summary>
        private bool UpdateComponentOverride(GameObject target, ComponentOverride componentOverride)
        {
            if (!componentOverride.IsOverridden)
                return true;

            var targetObject = FindTarget(target, componentOverride.Type, componentOverride.Index);
            if (targetObject == null)
                return true;

            if (!PrefabOverride.IsRegistered(targetObject))
                PrefabOverride.RegisterInUpdateManager((Component)targetObject);

            foreach (var prop in componentOverride.Properties)
                Add((Component)targetObject, prop);
            
            componentOverride.UpdateTarget(targetObject);

            return false;
        }

        /// <summary>
        /// Ensures the list exists as soon as the component is enabled, which ExecuteInEditMode
        /// extends to edit mode.
        /// </summary>
        private void OnEnable()
        {
            if (_objects == null)
                _objects = new List<ObjectOverride>();
        }
    }
}
