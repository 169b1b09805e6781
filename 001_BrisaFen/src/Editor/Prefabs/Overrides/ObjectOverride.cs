using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace BrisaFen.Editor.Prefabs.Overrides
{
    /// <summary>
    /// One overridden child object of a prefab instance, found by its name path from just below the
    /// root ("A/B"; "" for the root itself) and, once updated, by the same names kept as separate
    /// parts, which allows names that contain '/'.
    /// </summary>
    [Serializable]
    public class ObjectOverride
    {
        [SerializeField] private string _target;
        [SerializeField] private string[] _guidPath;
        [SerializeField] private List<ComponentOverride> _components;

        public ObjectOverride(string target)
        {
            _target = target;
        }

        public string Target
        {
            get { return _target; }
        }

        public string[] GuidPath
        {
            get { return _guidPath; }
        }

        /// <summary>
        /// Returns a copy, so changing the array does not change the stored list.
        /// </summary>
        public ComponentOverride[] Components
        {
            get { return _components == null ? new ComponentOverride[0] : _components.ToArray(); }
        }

        /// <summary>
        /// True when target sits at this override's path.
        /// </summary>
        public bool IsReference(GameObject target)
        {
            if (target == null)
                return false;

            return string.Join("/", Guid.PathTo(target.transform)) == _target;
        }

        /// <summary>
        /// Stores the current path of the object this override was found on again.
        /// </summary>
        public void Update(GameObject target)
        {
            _guidPath = Guid.PathTo(target.transform);
            _target = string.Join("/", _guidPath);
        }

        /// <summary>
        /// Components are kept unique by type name and index. When one is already present, the
        /// existing entry is returned and the argument is discarded.
        /// </summary>
        public ComponentOverride Add(ComponentOverride componentOverride)
        {
            if (_components == null)
                _components = new List<ComponentOverride>();

            foreach (var c in _components)
                if (c.Type == componentOverride.Type && c.Index == componentOverride.Index)
                    return c;

            _components.Add(componentOverride);

            return componentOverride;
        }

        /// <summary>
        /// Removal compares by reference.
        /// </summary>
        public bool Remove(ComponentOverride componentOverride)
        {
            if (componentOverride == null || _components == null)
                return false;

            return _components.Remove(componentOverride);
        }

        public ComponentOverride FindComponentOverride(Object target)
        {
            return _components == null ? null : _components.Find(c => c.Target == target);
        }
    }
}
