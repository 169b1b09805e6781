using Installers;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Models;
using Survival.Helpers;
using Survival.Models;
using UnityEngine;
using Zenject;
using MarkerManager = Markers.WinkSystem.MarkerManager;

namespace DamageSystem
{
    public class DamageView : MonoBehaviour, Interfaces.IDamageView
    {
        /// <summary>
        /// Transform shown through ViewDamage, used to place markers and damage effects.
        /// </summary>
        [SerializeField] protected Transform _marker;
        [SerializeField] private AudioClip _getDamageSound;
        /// <summary>
        /// Several death clips so PlayRandom can pick one for each death.
        /// </summary>
        [SerializeField] private AudioClip[] _dieSounds;
        /// <summary>
        /// Injected by Zenject, so a DamageView built outside the container lacks these references.
        /// </summary>
        [Inject] protected OnPickupDropContainer _onPickupDropContainer;
        [Inject] protected Markers.WinkSystem.SceneMarkerSystem _sceneMarkerSystem;
        protected EnemyModel _model;
        private AudioSource _audio;

        public virtual void OnDamage()
        {
        }

        public void OnDie()
        {
        }

        public Transform ViewDamage => null;

        private void PlayRandom(AudioClip[] clips)
        {
        }

        private void PlaySound(AudioClip clip)
        {
        }

        protected void PickUp()
        {
        }

        /// <summary>
        /// The model must be set before damage or pickup calls that read it.
        /// </summary>
        public void SetModel(EnemyModel model)
        {
        }

        /// <summary>
        /// Virtual so subclasses can change how a pickup marker is made and handled.
        /// </summary>
        public virtual void CreateMarkerForPickUp()
        {
        }

        public virtual void OnPickup()
        {
        }
    }
}
