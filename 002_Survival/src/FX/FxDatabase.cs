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
		/// <summary>
		/// One of the uid's clips, or null for an unknown uid or one without clips.
		/// </summary>
		public AudioClip GetRandomAudio(string uid)
		{
			GetRandomData(uid, out var clip, out _);
			return clip;
		}

		public ParticleSystem GetRandomParticle(string uid)
		{
			GetRandomData(uid, out _, out var particle);
			return particle;
		}

		public void GetRandomData(string uid, out AudioClip clip, out ParticleSystem particle)
		{
			clip = null;
			particle = null;
			if (_fxDataMini == null)
				InitializeFxDataMini();
			if (uid == null || !_fxDataMini.TryGetValue(uid, out var data))
				return;
			if (data.Clips != null && data.Clips.Length > 0)
				clip = data.Clips[UnityEngine.Random.Range(0, data.Clips.Length)];
			if (data.Particles != null && data.Particles.Length > 0)
				particle = data.Particles[UnityEngine.Random.Range(0, data.Particles.Length)];
		}

		/// <summary>
		/// The serialized entries by uid (the first of a uid that stands twice).
		/// </summary>
		private void InitializeFxDataMini()
		{
			_fxDataMini = new Dictionary<string, FxDataMini>();
			foreach (var data in _fxData ?? new FxData[0])
			{
				if (data.Uid != null && !_fxDataMini.ContainsKey(data.Uid))
					_fxDataMini[data.Uid] = new FxDataMini { Clips = data.Clips, Particles = data.Particles };
			}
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
