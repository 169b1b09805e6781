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

		public AudioClip soundMonsterWalk;

		/// <summary>
		/// A step, unless the last one sounded less than a step's duration ago.
		/// </summary>
		public void PlayMove()
		{
			if (Time.time - _lastStepSound < _settings._durationFootstep)
				return;
			_lastStepSound = Time.time;
			PlayRandom(_settings._soundsFootstep);
		}

		public void PlaySummon()
		{
			Play(_settings._soundSummon);
		}

		public void Play(AudioClip clip)
		{
			_audioSource.PlayOneShot(clip);
		}

		public void PlayRandom(AudioClip[] clips)
		{
			Play(clips[Random.Range(0, clips.Length)]);
		}

		public void OnPlaySound(MonsterSoundCategory category)
		{
			if (category == MonsterSoundCategory.Roar)
				PlaySummon();
			else
				PlayMove();
		}

		/// <summary>
		/// No step sounds for the given seconds (while a longer sound plays).
		/// </summary>
		public void MonsterSoundTime(float seconds)
		{
			_lastStepSound = Time.time + seconds - _settings._durationFootstep;
		}
	}
}
