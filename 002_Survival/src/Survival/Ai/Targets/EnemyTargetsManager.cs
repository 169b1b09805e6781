/*
 * Holds the live enemy targets, sorted when each is added and removed when it reports its
 * destruction. Every query goes through GetAll, which first prunes null entries and returns the
 * list itself rather than a copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Survival.Ai.Targets.TargetRealisations;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Ai.Targets
{
    public partial class EnemyTargetsManager : IEnemyTargetsManager, IDisposable
    {
        [Inject] private readonly EnemyTargetCreate _enemyTargetCreate;
        
        /// <summary>
        /// Targets are kept sorted by priority; the first entry is the highest priority.
        /// </summary>
        private readonly List<IEnemyTarget> _targets = new List<IEnemyTarget>();

        private void OnTargetCreate(IEnemyTarget target)
        {
            _targets.Add(target);
            // Sorts by the targets' own comparison, which the manager treats as priority order.
            _targets.Sort();
            target.ListenOnDestroy(OnDestroy);
        }

        private void OnDestroy(IEnemyTarget target)
        {
            _targets.Remove(target);
        }

        public IEnemyTarget GetMorePriority()
        {
            return GetAll().FirstOrDefault();
        }

        public List<IEnemyTarget> GetSomeMorePriority()
        {
            var all = GetAll();
            // For example, priorities [3,3,1] return the first two; with none, the empty live list
            // itself is returned.
            if (all.Count == 0) return all;

            var someMorePriority = new List<IEnemyTarget>{all[0]};

            for (int i = 1; i < all.Count; i++)
            {
                if (all[i].Priority == all[0].Priority)
                {
                    someMorePriority.Add(all[i]);
                }
            }
            
            return someMorePriority;
        }

        public List<IEnemyTarget> GetAll()
        {
            RemoveNulls();
            return _targets;
        }

        private void RemoveNulls()
        {
            _targets.RemoveAll(x => x == null);
        }
        
        public void Dispose()
        {}

        /// <summary>
        /// The first target flagged as the player; PlayerIsDead is true when there is none.
        /// </summary>
        public IEnemyTarget ChangePlayToTarget() => GetAll().FirstOrDefault(t => t.IsPlayer);

        public bool PlayerIsDead => ChangePlayToTarget() == null;
    }
}
