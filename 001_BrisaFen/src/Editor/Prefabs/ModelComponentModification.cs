/*
 * Keeps a serialized list of Component references on one GameObject, with add, remove, membership,
 * count and clear operations.
 */
using System;
using Object = UnityEngine.Object;
using System.Collections.Generic;
using UnityEngine;
using Component = UnityEngine.Component;

namespace BrisaFen.Editor.Prefabs
{
    [DisallowMultipleComponent]
    [ExecuteInEditMode]
    [DontSaveInPrefab]
    public class ModelComponentModification : MonoBehaviour
    {
        [SerializeField]
        private List<Component> _components;

        /// <summary>
        /// Returns a new array on each call, so changes to that array do not reach the list.
        /// </summary>
        public Component[] Components => _components.ToArray();
        public int Count => _components.Count;

        public void Clear()
        {
            _components.Clear();
        }

        public bool Contains(Component component)
        {
            return _components.Contains(component);
        }
        
        /// <summary>
        /// Components already in the list are skipped, so each reference appears at most once.
        /// </summary>
        public void AddComponent(Component component)
        {
            if (Contains(component) == false)
            {
                _components.Add(component);
            }
        }
        
        /// <summary>
        /// Returns false when the component was not in the list.
        /// </summary>
        public bool RemoveComponent(Component component)
        {
            return _components.Remove(component);
        }
        
        private void OnEnable()
        {
        }
    }
}
