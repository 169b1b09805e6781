/*
 * Spreads the instantiation of a list of props over frames, ten per Tick, as children of a given
 * place, and calls the completion action once after the last one. Start resets the index and
 * enables work; calling it again replaces the list, place and callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Zenject;
using Object = UnityEngine.Object;

namespace DefaultNamespace.Helpers
{
    public class InstantiateForLocationProps : ITickable
    {
        [Inject] private readonly PropPrefabsDataForLocations _propPrefabs;

        /// <summary>
        /// Example: 20 entries are all created by the end of the second tick, and the completion
        /// fires at the start of the third; an empty list completes on the first tick.
        /// </summary>
        private const int ObjectsPerTick = 10;

        private bool _isWork;
        private List<TransformJson> _transformJsons;
        private Action _onComplete;
        private Transform _place;
        private int _index;

        public void Start(List<TransformJson> names, Transform place, Action onComplete)
        {
            _transformJsons = names;
            _place = place;
            _onComplete = onComplete;
            _index = 0;
            _isWork = true;
        }

        public void Tick()
        {
            if (!_isWork) return;
            CreateBlock();
        }

        private void CreateBlock()
        {
            for (int i = 0; i < ObjectsPerTick; i++)
            {
                if (_index >= _transformJsons.Count)
                {
                    Complete();
                    return;
                }

                Instantiate(_transformJsons[_index]);
                _index++;
            }
        }

        private void Complete()
        {
            _isWork = false;
            _onComplete?.Invoke();
        }

        private void Instantiate(TransformJson prefab)
        {
            var go = GetPrefab(prefab.Pr);
            // A name missing from the prop asset is skipped but still counts toward the index.
            if (go == null) return;

            // Stored values are applied as local position, angles and scale relative to the place.
            var t = Object.Instantiate(go, _place).transform;
            t.localPosition = prefab.GetPosition();
            t.localEulerAngles = prefab.GetAngle();
            t.localScale = prefab.GetScale();
        }

        private GameObject GetPrefab(string name) => _propPrefabs.Get(name);
    }
}
