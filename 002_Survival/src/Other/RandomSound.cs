/*
 * Plays random clips from _sounds in an endless chain: each coroutine waits a random 0.15 to 10
 * seconds, checking once per frame, plays one clip at a pitch of 0.85 to 1.15, then starts a fresh
 * coroutine; a clip still sounding is replaced.
 */
using System.Collections;
using UnityEngine;

namespace Other
{
    public class RandomSound : MonoBehaviour
    {
        [SerializeField] private AudioSource _audioSource;
        [SerializeField] private AudioClip[] _sounds;

        private float _nextTime;

        private void Start()
        {
            StartCoroutine(PlaySound());
        }

        private IEnumerator PlaySound()
        {
            _nextTime = Time.time + Random.Range(0.15f, 10f);

            while (_nextTime > Time.time)
            {
                yield return null;
            }

            int rnd = Random.Range(0, _sounds.Length);

            _audioSource.clip = _sounds[rnd];
            _audioSource.pitch = Random.Range(0.85f, 1.15f);
            _audioSource.Play();

            StartCoroutine(PlaySound());
        }
    }
}
