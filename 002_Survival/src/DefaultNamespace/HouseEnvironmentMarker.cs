using System;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Sits on a place and reports the house scenery among its children: each one when the place
    /// starts, and again when it is destroyed.
    /// </summary>
    public class HouseEnvironmentMarker : MonoBehaviour
    {
        public event Action<HouseEnvironmentComponent> OnCreate;
        public event Action<HouseEnvironmentComponent> OnDestroy;

        private void Start()
        {
            foreach (var component in GetComponentsInChildren<HouseEnvironmentComponent>(true))
            {
                OnCreate?.Invoke(component);
                component.ListenDestroy(c => OnDestroy?.Invoke(c));
            }
        }
    }
}
