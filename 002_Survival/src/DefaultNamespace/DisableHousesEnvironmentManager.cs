/*
 * Tracks the environment pieces of houses and tells each one where the camera is, a few times per
 * second rather than every frame. For each created place it hooks the house environment marker's
 * create and destroy events, which add and remove components in a shared list. Tick throttles the
 * work to one pass per 10 frames and passes the main camera's position to every listed component's
 * Show. Initialize has to run before places are created, or their markers are never hooked.
 */
using System;
using System.Collections.Generic;
using Data.Location.Places;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    public class DisableHousesEnvironmentManager : IInitializable, IDisposable, ITickable
    {
        [Inject] private readonly PlaceCreated _placeCreated;
        
        private readonly List<HouseEnvironmentComponent> _components = new List<HouseEnvironmentComponent>();
        
        private void OnPlaceCreated(GameObject place)
        {
            // Both handlers go on the first marker found under the place, so the list gathers
            // components from every place created while subscribed.
            place.GetComponentInChildren<HouseEnvironmentMarker>().OnCreate += OnComponentCreate;
            place.GetComponentInChildren<HouseEnvironmentMarker>().OnDestroy += OnComponentDestroy;
        }

        private void OnComponentCreate(HouseEnvironmentComponent component)
        {
            _components.Add(component);
        }

        private void OnComponentDestroy(HouseEnvironmentComponent component)
        {
            _components.Remove(component);
        }

        public void Initialize()
        {
            _placeCreated.OnEvent += OnPlaceCreated;
        }

        public void Dispose()
        {
            _placeCreated.OnEvent -= OnPlaceCreated;
        }
        
        /// <summary>
        /// Frame number of the last pass; starting at 0 means the first pass waits for frame 10.
        /// </summary>
        private long _pause = 0;
        public void Tick()
        {
            // Runs only when at least 10 frames have passed since the last pass, e.g. after a pass
            // at frame 20 the next is at frame 30.
            if (Time.frameCount - 10 < _pause)
                return;
        
            CheckDistances();
            
            _pause = Time.frameCount;
        }

        /// <summary>
        /// Each house's scenery shows only near the camera.
        /// </summary>
        private void CheckDistances()
        {
            var camera = Camera.main;
            // With no camera tagged as main, the pass is skipped and _pause is still updated.
            if (camera == null)
                return;
            foreach (var component in _components)
                component.Show(camera.transform.position);
        }
    }
}
