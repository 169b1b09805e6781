using System;
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace;
using DefaultNamespace.Noise;
using DefaultNamespace.Noise.Data;
using Markers.WinkSystem;
using Other;
using Survival.Controllers;
using Survival.Islands.ResOnIsland;
using Survival.Signals;

namespace UnityEngine
{
	public class GardenbedDrop
	{
		/// <summary>
		/// Each bed object with a resource on it gives its resources when hit, until its blows run
		/// out.
		/// </summary>
		public void Create(List<GardenbedFabric.Value> objects, string location = "")
		{
			foreach (var value in objects)
			{
				var res = value.Object == null ? null : value.Object.GetComponent<ResComponentMarker>();
				if (res == null)
					continue;
				res.Location = location;
				res.OnResHit -= Click;
				res.OnResHit += Click;
			}
		}

		private void Click(ResComponentMarker res, int quantity)
		{
			_currentResComponentMarker = res;
			_rightCount = quantity;
			_currentCount = 0;
			PlaySoundPick(res);
			SendNoise(res);
			AddResources(res, quantity, EndClick);
		}

		/// <summary>
		/// A blow is spent; the last one leaves the object empty and it goes.
		/// </summary>
		private void EndClick(ResComponentMarker res)
		{
			res.BlowCount--;
			if (res.BlowCount > 0)
				return;
			res.OnResHit -= Click;
			PlaySoundDepletion(res);
			DestroyObject(res.gameObject);
			_currentResComponentMarker = null;
		}

		private void AddResources(ResComponentMarker res, int quantity, Action<ResComponentMarker> onEnd)
		{
			var item = FindItemToGive(_objectsData.Get(res.Uid)?.Res, res.Durability);
			if (item != null)
				AddResource(res.Uid, item.Uid, quantity, res.Durability, res.Location);
			onEnd?.Invoke(res);
		}

		/// <summary>
		/// One of the resources, drawn by their probabilities; null when there are none.
		/// </summary>
		private ItemForAdd FindItemToGive(List<ResWithProbality> info, int durability)
		{
			if (info == null || info.Count == 0)
				return null;
			var roll = Random.Range(0, info.Sum(x => x.Probality));
			foreach (var res in info)
			{
				if (roll < res.Probality)
					return new ItemForAdd(res.Uid);
				roll -= res.Probality;
			}
			return new ItemForAdd(info[info.Count - 1].Uid);
		}

		private void AddResource(string objectUid, string itemUid, int quantity, int durability, string location)
		{
			var item = Things.Models.ThingsFactory.CreateItem(itemUid, durability);
			if (item == null)
				return;
			item.Amount = quantity;
			var group = new ItemsForAdd(new List<Things.Models.Item> { item });
			group.Quantity[0] = quantity;
			_addItems.Invoke(group);
			_addExperience.Invoke(DefaultNamespace.Exp.ExpType.Loot);
			OnSuccessfullyAddResource(group.IsFinish);
		}

		/// <summary>
		/// Counts the gifts that went in whole.
		/// </summary>
		private void OnSuccessfullyAddResource(bool addedWhole)
		{
			if (addedWhole)
				_currentCount++;
		}

		private void SendNoise(ResComponentMarker res)
		{
			_noiseHappened.Dispatch(new NoiseInfo(NoiseMine, NoiseType.HitPickaxe, res.transform.position, 0.2f));
		}

		private void DestroyObject(GameObject res)
		{
			Object.Destroy(res);
		}

		private void PlaySoundPick(ResComponentMarker res)
		{
			Player().Play(res.SoundPick);
		}

		private void PlaySoundDepletion(ResComponentMarker res)
		{
			Player().Play(res.SoundDepletion);
		}

		/// <summary>
		/// The scene's sound player (on the main camera), found once.
		/// </summary>
		private AudioPlayer Player()
		{
			if (_audioPlayer == null)
				_audioPlayer = Object.FindObjectOfType<AudioPlayer>();
			return _audioPlayer;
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

		/// <summary>
		/// A new garden bed of the location at the point; the drop of a seed to plant, and of an animal,
		/// there (a movable drop whose selected child holds the item and the plant's or animal's data).
		/// </summary>
		public GameObject CreateNewGardenBedDrop(Vector3 position, string location) =>
			Object.Instantiate(Resources.Load<GameObject>("Gardenbeds/NewGardenbed"), position, Quaternion.identity);

		public GameObject CreateDeedToPlantGardenbedDrop(Vector3 position) =>
			Object.Instantiate(Resources.Load<Gardenbed.Components.GardenbedMovableDrop>("Gardenbeds/SeedDrop"), position, Quaternion.identity).gameObject;

		public GameObject CreateAnimalGardenbedDrop(Vector3 position) =>
			Object.Instantiate(Resources.Load<Gardenbed.Components.GardenbedMovableDrop>("Gardenbeds/AnimalDrop"), position, Quaternion.identity).gameObject;
	}
}
