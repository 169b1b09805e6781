/*
 * Places an effect at its data's start position and rotation and plays its clip; the data comes in
 * by Zenject injection and is applied in Start, or through the pool's Reinitialize when a pooled
 * entity is reused.
 */
using UnityEngine;
using Zenject;

namespace FX
{
	public class FxEntity : MonoBehaviour
	{
		[Inject]
		private void Initialize(Data data)
		{
			_data = data;
		}

		private void Start()
		{
			if (_data != null)
				Spawn(_data);
		}

		/// <summary>
		/// Puts the effect at its start and plays its clip.
		/// </summary>
		private void Spawn(Data data)
		{
			_data = data;
			transform.position = data.StartPosition;
			transform.rotation = data.StartRotation;
			// Without an audio source or a clip, the effect is only placed.
			if (_audio == null || data.Clip == null)
				return;
			_audio.clip = data.Clip;
			_audio.Play();
		}

		[SerializeField]
		private AudioSource _audio;

		private Data _data;

		public class Data
		{
			public Vector3 StartPosition;

			public Quaternion StartRotation;

			public AudioClip Clip;
		}

		public class Pool : MonoMemoryPool<Data, FxEntity>
		{
			protected override void Reinitialize(Data data, FxEntity entity)
			{
				entity.Spawn(data);
			}
		}
	}
}
