using UnityEngine;

namespace Survival.Ai.Monster
{
	/// <summary>
	/// Holds the time of the last step sound, so step playback can be spaced out.
	/// </summary>
	public class MonsterSounds : MonoBehaviour
	{
		[SerializeField]
		private MonsterSettings _settings;

		[SerializeField]
		private AudioSource _audioSource;

		private float _lastStepSound;

		public void PlayMove()
		{
		}

		public void PlaySummon()
		{
		}

		public void Play(AudioClip clip)
		{
		}

		public void PlayRandom(AudioClip[] clips)
		{
		}
	}
}
