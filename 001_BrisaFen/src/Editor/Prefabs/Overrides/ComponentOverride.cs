/*
 * Records the overrides made on one component: the component, its full type name, its position
 * among components of that same type, and a list of property overrides keyed by property path.
 * PrefabOverrides uses Type and Index to find the component again after the hierarchy is reloaded,
 * then calls UpdateTarget to bind it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace BrisaFen.Editor.Prefabs.Overrides
{
    [Serializable]
    public class ComponentOverride
    {
        [SerializeField] private Object _target;
        /// <summary>
        /// Full type name from GetType().ToString(). PrefabOverrides matches it exactly, so a
        /// subclass instance does not count as the same type.
        /// </summary>
        [SerializeField] private string _type;
        /// <summary>
        /// Counts only components of the same type, not all components: the second BoxCollider on
        /// an object is 1 whatever else precedes it.
        /// </summary>
        [SerializeField] private int _index;
        [SerializeField] private bool _isOverridden;
        [SerializeField] private List<PropertyOverride> _properties;

        /// <summary>
        /// target must not be null, since its type is read here. New entries start marked as
        /// overridden, and no member here clears the flag.
        /// </summary>
        public ComponentOverride(Object target, int index)
        {
            _target = target;
            _type = target.GetType().ToString();
            _index = index;
            _isOverridden = true;
        }

        public Object Target
        {
            get { return _target; }
        }

        public string Type
        {
            get { return _type; }
        }

        public int Index
        {
            get { return _index; }
        }

        public bool IsOverridden
        {
            get { return _isOverridden; }
        }

        public int PropertyCount
        {
            get { return _properties == null ? 0 : _properties.Count; }
        }

        public PropertyOverride[] Properties
        {
            get { return _properties == null ? new PropertyOverride[0] : _properties.ToArray(); }
        }

        public void UpdateTarget(Object target)
        {
            _target = target;
        }

        public void UpdateIndex(int index)
        {
            _index = index;
        }

        /// <summary>
        /// Keeps one entry per PropertyPath. If the path is already present, the existing entry is
        /// returned and the argument is not stored, so callers should use the return value.
        /// </summary>
        public PropertyOverride Add(PropertyOverride propertyOverride)
        {
            if (_properties == null)
                _properties = new List<PropertyOverride>();

            foreach (var p in _properties)
                if (p.PropertyPath == propertyOverride.PropertyPath)
                    return p;

            _properties.Add(propertyOverride);

            return propertyOverride;
        }

        public bool Remove(PropertyOverride propertyOverride)
        {
            if (propertyOverride == null || _properties == null)
                return false;

            return _properties.Remove(propertyOverride);
        }

        public PropertyOverride FindPropertyOverride(string path)
        {
            return _properties == null ? null : _properties.Find(c => c.PropertyPath == path);
        }

        public PropertyOverride GetPropertyOverride(int index)
        {
            return index < 0 || _properties == null || index >= _properties.Count ? null : _properties[index];
        }
    }
}
