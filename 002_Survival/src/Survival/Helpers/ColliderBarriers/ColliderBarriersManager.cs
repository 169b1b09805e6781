/*
 * Tracks barrier objects created for a configured set of building uids, and either turns their
 * colliders on or deactivates them. A built object whose uid is in _buildingForBarriers has its
 * ModernColliderBarrier added to _barriers. Once the tutorial is reported done, every tracked
 * barrier is deactivated and the list is emptied. BuildColliders works on whatever buildings it is
 * given, independently of that tracking.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace;
using DefaultNamespace.Data;
using DefaultNamespace.ModernQuestsSystem.Signals;
using static DefaultNamespace.NewBuildInstaller;
using UnityEngine;
using Zenject;

namespace Survival.Helpers.ColliderBarriers
{
    public class ColliderBarriersManager : IColliderBarriers
    {
        private readonly BuildNow _buildNow;
        private readonly TutorialDone _tutorialDone;
        private readonly IConstructionSource _constructionSource;

        private readonly List<string> _buildingForBarriers;
        private readonly List<ModernColliderBarrier> _barriers;

        private bool _isListen;
        private bool _isTutorialDone;

        private void OnTutorialDone(bool isTutorialDone)
        {
            _isTutorialDone = isTutorialDone;
            DisableAllColliders();
        }

        private void DisableAllColliders()
        {
            // Nothing happens before the tutorial is done or while no barriers are tracked, so
            // calls after the list is cleared do nothing.
            if (_isTutorialDone == false || _barriers.IsNullOrEmpty()) return;

            foreach (var colliderBarrier in _barriers) colliderBarrier.Disable();


            // The list is cleared so that barriers already deactivated are not handled again; only
            // barriers added afterwards get tracked.
            _barriers.Clear();
        }

        public void BuildColliders(List<NewBuildFullValue> buildings)
        {
            // Buildings whose object has no ModernColliderBarrier are skipped.
            foreach (var building in buildings)
                if (building.Object.TryGetComponent(out ModernColliderBarrier barrier))
                    barrier.BuildColliders();
        }

        private void CheckAll(NewBuildValue value, GameObject go)
        {
            // The building's Uid is matched against the configured list; all other buildings are
            // ignored.
            if (!_buildingForBarriers.Contains(value.Uid)) return;

            CreateBarrier(go);
        }

        private void OnBuildNow(NewBuildValue value, GameObject go) => CheckAll(value, go);

        private void CreateBarrier(GameObject go) => _barriers.Add(go.GetComponent<ModernColliderBarrier>());

        public void Dispose()
        {
        }
    }
}
