using UnityEngine;
using Zenject;

namespace FX
{
	public class FxEntity : MonoBehaviour
	{
		[Inject]
		private void Initialize(Data data)
		{
		}

		private void Start()
		{
		}

		private void Spawn(Data data)
		{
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
			/// <summary>
			/// Zenject calls this on every spawn from the pool, but Unity runs Start only once per
			/// object.
			/// </summary>
			protected override void Reinitialize(Data data, FxEntity entity)
			{
			}
		}
	}
}
