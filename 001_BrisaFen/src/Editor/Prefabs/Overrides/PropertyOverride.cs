using System;
using UnityEngine;

namespace BrisaFen.Editor.Prefabs.Overrides
{
    /// <summary>
    /// One overridden property of a component, found by its property path. Paths are kept unique
    /// within a ComponentOverride.
    /// </summary>
    [Serializable]
    public class PropertyOverride
    {
        [SerializeField] private string _propertyPath;

        public PropertyOverride(string propertyPath)
        {
            _propertyPath = propertyPath;
        }

        public string PropertyPath
        {
            get { return _propertyPath; }
        }
    }
}
