/*
 * Holds an injected EnemyEscape and fields for a fear, swim and attacker state of a fleeing enemy,
 * with Enable and Fear taking the animation, mover and model it would act on.
 */
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Models;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Ai.Components.Behaviour {
    public class CowardBot : MonoBehaviour, ICoward {
        [Inject] private EnemyEscape _enemyEscape;
        
        private bool _enable;
        private EnemyBlock _model;

        private IMover _mover;
        private bool _isFear;
        private bool _isSwim;

        private IMortalAnimation _animation;
        private IAttacker _attacker;

        public void Enable(bool enable, IMortalAnimation animation, IMover mover = null, EnemyBlock model = null) {
            
        }

        public void Fear() {
            
        }

        /// <summary>
        /// Calls JumpToSwim once every frame while the component is enabled.
        /// </summary>
        private void Update() {
            JumpToSwim();
        }

        private void JumpToSwim() {
        
        }
    }
}
