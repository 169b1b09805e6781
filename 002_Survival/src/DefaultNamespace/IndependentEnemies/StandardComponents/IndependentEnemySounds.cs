/*
 * Plays an enemy's attack and locate clips through one AudioSource. The attack clip plays on every
 * call, while the locate clip sounds at most once per _pauseSoundLocate seconds.
 */
using Survival.Ai.Components.Interfaces;
using UnityEngine;

namespace DefaultNamespace.IndependentEnemies.StandardComponents
{
    public class IndependentEnemySounds : MonoBehaviour, IEnemySounds
    {
        [SerializeField]
        private AudioClip _soundAttack;
        [SerializeField]
        private AudioClip _soundLocate;
        [SerializeField]
        private AudioSource _audioSource;
        [SerializeField]
        private float _pauseSoundLocate;
        private float _nextTimeSoundLocate;

        public void PlayAttack()
        {
            _audioSource.PlayOneShot(_soundAttack);
        }

        public void PlayLocate()
        {
            // With a pause of 2 and a play at time 10, calls before 12 are dropped. The field
            // starts at 0, so the first call plays.
            if (Time.time < _nextTimeSoundLocate)
                return;
            
            SetNextTimeSoundLocate();
            _audioSource.PlayOneShot(_soundLocate);

        }

        private void SetNextTimeSoundLocate()
        {
            _nextTimeSoundLocate = Time.time + _pauseSoundLocate;
        }
    }
}
