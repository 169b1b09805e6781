using System;
using System.Collections.Generic;
using DefaultNamespace;
using DefaultNamespace.Noise;
using Markers.WinkSystem;
using Other;
using Survival.Controllers;
using Survival.Islands.ResOnIsland;
using Survival.Signals;

namespace UnityEngine
{
	public class GardenbedDrop
	{
		public void Create(List<GardenbedFabric.Value> objects, string location = "")
		{
		}

		private void Click(ResComponentMarker res, int quantity)
		{
		}

		private void EndClick(ResComponentMarker res)
		{
		}

		private void AddResources(ResComponentMarker res, int quantity, Action<ResComponentMarker> onEnd)
		{
		}

		private ItemForAdd FindItemToGive(List<ResWithProbality> info, int durability)
		{
			return null;
		}

		private void AddResource(string objectUid, string itemUid, int quantity, int durability, string location)
		{
		}

		private void OnSuccessfullyAddResource(bool obj)
		{
		}

		private void SendNoise(ResComponentMarker res)
		{
		}

		private void DestroyObject(GameObject res)
		{
		}

		private void PlaySoundPick(ResComponentMarker res)
		{
		}

		private void PlaySoundDepletion(ResComponentMarker res)
		{
		}

		private const string NoiseMine = "NoiseMine.on";

		private readonly GardenbedObjectsData _objectsData;

		private readonly AddItemGroup _addItems;

		private readonly SceneMarkerSystem _sceneMarkerSystem;

		private readonly AddExperience _addExperience;

		/// <summary>
		/// Unlike the other fields this is not readonly, so code anywhere in the class can reassign
		/// it.
		/// </summary>
		private AudioPlayer _audioPlayer;

		private readonly NoiseHappened _noiseHappened;

		private int _rightCount;

		private int _currentCount;

		/// <summary>
		/// One reference only: an instance tracks at most one current marker.
		/// </summary>
		private ResComponentMarker _currentResComponentMarker;
	}
}
