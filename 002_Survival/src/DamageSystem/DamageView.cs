/*
 * Gives an enemy's body its feedback: a hurt sound on damage, a random death sound and a pickup
 * marker on death, and removal once picked. Sounds play one-shot through an AudioSource that is
 * found or added on first use. The marker anchors on the serialized marker transform and falls
 * back to the object's own transform. PickUp fires the drop-container pickup signal before calling
 * OnPickup, which subclasses may override instead of destroying.
 */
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
        [SerializeField] protected Transform _marker;
        [SerializeField] private AudioClip _getDamageSound;
        [SerializeField] private AudioClip[] _dieSounds;
        [Inject] protected OnPickupDropContainer _onPickupDropContainer;
        [Inject] protected Markers.WinkSystem.SceneMarkerSystem _sceneMarkerSystem;
        protected EnemyModel _model;
        private AudioSource _audio;

        public virtual void OnDamage()
        {
            PlaySound(_getDamageSound);
        }

        /// <summary>
        /// A death cry, then the body waits with a marker to be picked up.
        /// </summary>
        public void OnDie()
        {
            PlayRandom(_dieSounds);
            CreateMarkerForPickUp();
        }

        public Transform ViewDamage => _marker;

        private void PlayRandom(AudioClip[] clips)
        {
            // A null or empty array plays nothing, so a body with no death sounds still gets its
            // marker.
            if (clips == null || clips.Length == 0)
                return;
            // Unity's integer Random.Range excludes its max, so with three clips the index is 0, 1
            // or 2.
            PlaySound(clips[Random.Range(0, clips.Length)]);
        }

        private void PlaySound(AudioClip clip)
        {
            if (clip == null)
                return;
            if (_audio == null)
                _audio = GetComponent<AudioSource>() ?? gameObject.AddComponent<AudioSource>();
            _audio.PlayOneShot(clip);
        }

        /// <summary>
        /// The player took what the body held.
        /// </summary>
        protected void PickUp()
        {
            _onPickupDropContainer.Fire();
            OnPickup();
        }

        public void SetModel(EnemyModel model)
        {
            _model = model;
        }

        public virtual void CreateMarkerForPickUp()
        {
            _sceneMarkerSystem.RegisterMarker(ViewDamage != null ? ViewDamage : transform, Markers.WinkSystem.MarkerType.FrontWink, transform.position, false);
        }

        /// <summary>
        /// The picked body goes.
        /// </summary>
        public virtual void OnPickup()
        {
            Destroy(gameObject);
        }
    }
}
