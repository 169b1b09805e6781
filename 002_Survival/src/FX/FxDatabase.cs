using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zenject;

namespace FX
{
	[CreateAssetMenu]
	public class FxDatabase : ScriptableObject
	{
		public AudioClip GetRandomAudio(string uid)
		{
			return null;
		}

		public ParticleSystem GetRandomParticle(string uid)
		{
			return null;
		}

		public void GetRandomData(string uid, out AudioClip clip, out ParticleSystem particle)
		{
			clip = null;
			particle = null;
		}

		private void InitializeFxDataMini()
		{
		}

		[SerializeField]
		private FxData[] _fxData;

		/// <summary>
		/// Unity does not serialize a private Dictionary, so this is empty after load until filled
		/// at runtime.
		/// </summary>
		private Dictionary<string, FxDataMini> _fxDataMini;

		/// <summary>
		/// Serializable so Unity saves each entry inside the _fxData array of the asset.
		/// </summary>
		[Serializable]
		public class FxData
		{
			public string Uid;

			public AudioClip[] Clips;

			public ParticleSystem[] Particles;

			public GameObject Prefab;
		}

		private class FxDataMini
		{
			public AudioClip[] Clips;

			public ParticleSystem[] Particles;
		}

		/// <summary>
		/// The entries by uid; an unknown uid gives null.
		/// </summary>
		public SourceMap Sources => new SourceMap(_fxData);

		public class SourceMap
		{
			private readonly FxData[] _data;

			public SourceMap(FxData[] data) => _data = data;

			public FxData this[string uid] => _data?.FirstOrDefault(x => x.Uid == uid);
		}
	}
}
