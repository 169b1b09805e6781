/*
 * Holds one GameObject's component overrides in the older serialized format, which PrefabOverrides
 * still reads and converts into ObjectOverride entries. The record keeps a target, a name path, a
 * hierarchy path with an index, and an array of PrefabOverrideComponent entries identified by
 * their ComponentType string. Every add or remove reassigns the field with the array ArrayUtility
 * returns. A reference taken from Components earlier may therefore differ from the array stored
 * afterwards.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using BrisaFen.Editor.Prefabs.Overrides;

namespace BrisaFen.Editor.Prefabs
{
    [Serializable]
    [Obsolete]
    public sealed class PrefabOverrideObject
    {
        [SerializeField] private GameObject _target;
        [SerializeField] private bool _isExpanded;
        [SerializeField] private string[] _path;
        [SerializeField] private string _hierarchyPath;
        [SerializeField] private int _index;

        /// <summary>
        /// FormerlySerializedAs lets data saved under the old field name _componentOverrides load
        /// into this field.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_componentOverrides")]
        private PrefabOverrideComponent[] _overrideComponents;

        public GameObject Target
        {
            get { return _target; }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { _isExpanded = value; }
        }

        public int Count
        {
            // A null array counts as empty here. Components returns the raw field, which can still
            // be null.
            get { return _overrideComponents != null ? _overrideComponents.Length : 0; }
        }

        public string[] ObjectPath
        {
            get { return _path; }
        }

        public string HierarchyPath
        {
            get { return _hierarchyPath; }
        }

        public int Index
        {
            get { return _index; }
        }

        public PrefabOverrideComponent[] Components
        {
            get { return _overrideComponents; }
        }

        public void SetPath(string[] path)
        {
            _path = path;
        }

        public void SetHierarchy(string hierarchy, int index)
        {
            _hierarchyPath = hierarchy;
            _index = index;
        }

        public void SetTarget(GameObject target)
        {
            _target = target;
        }

        /// <summary>
        /// Searches by ComponentType first, so adding a type that is already present returns the
        /// existing entry and leaves the array as it was. A null array is created empty before the
        /// search.
        /// </summary>
        public PrefabOverrideComponent AddComponent(string component)
        {
            if (_overrideComponents == null)
                _overrideComponents = new PrefabOverrideComponent[0];

            foreach (var c in _overrideComponents)
                if (c.ComponentType == component)
                    return c;

            var componentOverride = new PrefabOverrideComponent(component);

            _overrideComponents = ArrayUtility.Add(_overrideComponents, componentOverride);

            return componentOverride;
        }

        public void RemoveComponent(int index)
        {
            if (_overrideComponents == null || index < 0 || index >= _overrideComponents.Length)
                return;

            _overrideComponents = ArrayUtility.RemoveAt(_overrideComponents, index);
        }

        /// <summary>
        /// Removes only the first entry with that type. The loop stops right after the removal, so
        /// it never goes on indexing into the array it has just replaced.
        /// </summary>
        public void RemoveComponent(string componentType)
        {
            if (_overrideComponents == null || string.IsNullOrEmpty(componentType))
                return;

            for (int i = 0; i < _overrideComponents.Length; ++i)
            {
                if (_overrideComponents[i].ComponentType != componentType)
                    continue;

                _overrideComponents = ArrayUtility.RemoveAt(_overrideComponents, i);
                break;
            }
        }

        public void RemoveComponent(PrefabOverrideComponent component)
        {
            if (_overrideComponents == null || component == null)
                return;

            _overrideComponents = ArrayUtility.Remove(_overrideComponents, component);
        }

        /// <summary>
        /// Returns -1 both when nothing matches and when no array exists yet. Any other result is a
        /// position that GetComponentAt and RemoveComponent(int) accept.
        /// </summary>
        public int IndexOf(string componentType)
        {
            if (_overrideComponents == null)
                return -1;

            for (int i = 0; i < _overrideComponents.Length; ++i)
                if (_overrideComponents[i].ComponentType == componentType)
                    return i;

            return -1;
        }

        public PrefabOverrideComponent GetComponentAt(int index)
        {
            if (_overrideComponents == null || index < 0 || index >= _overrideComponents.Length)
                return null;

            return _overrideComponents[index];
        }

        public PrefabOverrideComponent GetComponent(string componentType)
        {
            if (_overrideComponents == null)
                return null;

            return Array.Find(_overrideComponents, p => p.ComponentType == componentType);
        }
    }
}
