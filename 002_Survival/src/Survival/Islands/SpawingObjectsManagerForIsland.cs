using System.Collections.Generic;
using Acme.Analytics;
using DropContainers;
using DropContainers.Models;
using Installers;
using Markers.Models;
using Markers.Signals;
using Statistics.Signals;
using Survival.Ai;
using Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Models;
using Survival.Components;
using Survival.Controllers;
using Survival.Islands.Data;
using Survival.Islands.Data.Enemies;
using Survival.Islands.IslandDrop;
using Survival.Islands.ResOnIsland;
using Survival.Models;
using Survival.Signals;
using UnityEngine;

namespace Survival.Islands
{
	/// <summary>
	/// Places and tracks one island's trash, resources, animals, enemies and drop containers. Call
	/// Create before the other members, since they rely on the model and environment it stores.
	/// </summary>
	public class SpawingObjectsManagerForIsland
	{
		private readonly IslandsFabric _fabric;
		private readonly ItemGenerator _itemGenerator;
		private readonly MarkerInstaller _markerInstaller;
		private readonly EnemySpawingManagerForIsland _enemySpawing;
		private readonly DropContainerManager _dropContainerManager;
		private readonly OnPickupDropContainer _onPickupDropContainer;
		private readonly RemoveDropContainer _removeDropContainer;
		private readonly EnemyDestroy _enemyDestroy;
		private readonly AnalyticsManager _analytics;
		private readonly StatisticsInc _statisticsInc;
		private readonly GetPickable _getPickable;
		private readonly ListenMarker _listenMarker;
		private readonly UnlistenMarker _unlistenMarker;
		private readonly DoPickup _doPickup;
		private readonly EnemiesOnIslands _enemiesOnIslands;
		private readonly IslandRequired _islandRequired;
		private readonly IslandContainersSaver _islandContainersSaver;
		private readonly DestroyTimeStorage _destroyTimeStorage;
		private readonly UseFulDropManager _useFulDropManager;
		private IslandModel _model;
		private EnvironmentModel _environmentModel;
		private bool _isListen;
		/// <summary>
		/// Counts containers waiting for removal, kept separately from _objects.
		/// </summary>
		private int _forRemove;
		/// <summary>
		/// Place indices already taken, so two objects do not share one spot.
		/// </summary>
		private List<int> _usedPlaces;
		private List<DropContainerComponent> _objects;
		/// <summary>
		/// Trash objects grouped by string id, so that DestroyTrash(id) can remove a whole group.
		/// </summary>
		private Dictionary<string, List<GameObject>> _trashes;
		/// <summary>
		/// Pickable resources grouped by island id, so that DestroyResourcesOnIsland can clear one
		/// island.
		/// </summary>
		private Dictionary<string, List<PickableComponent>> _resources;
		/// <summary>
		/// Resource markers keyed by int uid, the same key GetResource takes.
		/// </summary>
		private Dictionary<int, Marker> _markerForResources;
		/// <summary>
		/// Maps each spawned object to its container data, so SaveContainers can persist it by
		/// object.
		/// </summary>
		private Dictionary<GameObject, DropContainersForIsland> _forIslands;

		/// <summary>
		/// Stores the references and spawns the island's enemies and drop containers. Here "places" is the
		/// environment model and "model" is the island, so the order differs from CreateTrash and CreateResources.
		/// </summary>
		public void Create(EnvironmentModel places, IslandModel model)
		{
			_model = model;
			_environmentModel = places;
			_usedPlaces = new List<int>();
			CreateEnemies();
			CreateDropContainers();
			Listen();
		}

		private void Listen()
		{
			if (_isListen)
				return;
			_isListen = true;
			_enemyDestroy.Listen(OnEnemyDestroy);
			_removeDropContainer.Listen(RemoveMarkedContainer);
		}

		private void Unlisten()
		{
			if (!_isListen)
				return;
			_isListen = false;
			_enemyDestroy.Unlisten(OnEnemyDestroy);
			_removeDropContainer.Unlisten(RemoveMarkedContainer);
		}

		/// <summary>
		/// Takes away what was spawned on the island: its enemies, drop containers, resources and trash.
		/// </summary>
		public void Destroy()
		{
			Unlisten();
			_enemySpawing.RemoveAllEnemies();
			if (_objects != null)
				foreach (var drop in _objects.ToArray())
					if (drop != null)
						Object.Destroy(drop.gameObject);
			_objects?.Clear();
			if (_model != null)
				DestroyResourcesOnIsland(_model.id);
			if (_trashes != null)
				foreach (var id in new List<string>(_trashes.Keys))
					DestroyTrash(id);
		}

		/// <summary>
		/// Each enemy of the island stands on a place for enemies of its own.
		/// </summary>
		private void CreateEnemies()
		{
			if (_model.Enemies == null)
				return;
			foreach (var enemy in _model.Enemies)
				_enemySpawing.Spawn(enemy, _environmentModel.GetPlaceForEnemy(GetRandomPlace(_environmentModel.GetMaxEnemyPlaces())));
		}

		private bool TutorDone() => false;
		/// <summary>
		/// The result is meant as an index below max.
		/// </summary>
		private int GetRandomPlace(int max)
		{
			// A place not used yet when there is one; once all are taken any place will do.
			var free = new List<int>();
			for (var i = 0; i < max; i++)
				if (!_usedPlaces.Contains(i))
					free.Add(i);
			var place = free.Count > 0 ? free[Random.Range(0, free.Count)] : Random.Range(0, max);
			_usedPlaces.Add(place);
			return place;
		}

		/// <summary>
		/// Lays the island's active trash on its trash places (the slot in position.w), scaled by position's x, y, z.
		/// </summary>
		public void CreateTrash(IslandModel model, EnvironmentModel places)
		{
			_trashes ??= new Dictionary<string, List<GameObject>>();
			DestroyTrash(model.id ?? string.Empty);
			var onIsland = _trashes[model.id ?? string.Empty] = new List<GameObject>();
			if (model.Trash == null || places.GetMaxTrashPlaces() == 0)
				return;
			foreach (var trash in model.Trash)
			{
				if (!trash.Active)
					continue;
				var place = places.GetPlaceForTrash(trash.Place % places.GetMaxTrashPlaces());
				var trashObject = Object.Instantiate(Resources.Load<GameObject>($"Pickables/{trash.Uid}"), place.position, place.rotation, place);
				trashObject.transform.localScale = new Vector3(trash.position.x, trash.position.y, trash.position.z);
				onIsland.Add(trashObject);
			}
		}

		public void DestroyTrash(string id)
		{
			if (_trashes == null || !_trashes.TryGetValue(id, out var trash))
				return;
			foreach (var trashObject in trash)
				if (trashObject != null)
					Object.Destroy(trashObject);
			_trashes.Remove(id);
		}

		public void CreateAnimals(Vector3 spawnCentr)
		{
		}

		/// <summary>
		/// Puts a pickable the generator chooses on each resource place of the island, each with its
		/// marker; a pickable that goes (picked up) leaves the island's list.
		/// </summary>
		public void CreateResources(IslandModel island, EnvironmentModel places)
		{
			_model = island;
			_environmentModel = places;
			_resources ??= new Dictionary<string, List<PickableComponent>>();
			_markerForResources ??= new Dictionary<int, Marker>();
			if (!_resources.TryGetValue(island.id ?? string.Empty, out var onIsland))
				_resources[island.id ?? string.Empty] = onIsland = new List<PickableComponent>();

			for (var i = 0; i < places.GetMaxResourcesPlaces(); i++)
			{
				var item = _itemGenerator.Get();
				if (item == null)
					continue;

				var place = places.GetPlaceForResources(i);
				var resourceObject = Object.Instantiate(Resources.Load<GameObject>($"Pickables/{item.Uid}"), place.position, place.rotation, place);
				var pickable = resourceObject.GetComponent<PickableComponent>();
				if (pickable == null)
					pickable = resourceObject.AddComponent<PickableComponent>();
				pickable.ResourceLink = item.Uid;
				onIsland.Add(pickable);
				pickable.DestroyEvent += () => onIsland.Remove(pickable);
				CreateResourceMarker(pickable, false);
			}
		}

		/// <summary>
		/// The resources lying on the island now.
		/// </summary>
		public PickableComponent[] GetResources()
			=> _model != null && _resources != null && _resources.TryGetValue(_model.id ?? string.Empty, out var onIsland)
				? onIsland.ToArray()
				: new PickableComponent[0];

		/// <summary>
		/// One of the resources, each as likely as the generator makes its kind (equally when it does not know it).
		/// </summary>
		private PickableComponent GetRandomResourceByWeight(PickableComponent[] items)
		{
			float Weight(PickableComponent item) => _itemGenerator.GetPickableRandom(item.ResourceLink)?.ChanceToSpawn ?? 1f;
			var total = 0f;
			foreach (var item in items)
				total += Weight(item);
			var roll = Random.Range(0f, total);
			foreach (var item in items)
			{
				roll -= Weight(item);
				if (roll <= 0)
					return item;
			}
			return items.Length > 0 ? items[items.Length - 1] : null;
		}

		private void CreateResourceMarker(PickableComponent pickable, bool withArrow)
		{
			var marker = new Marker
			{
				Uid = pickable.ResourceLink,
				Position = pickable.transform.position,
				OffsetY = pickable.CompassOffset,
				MarkerType = pickable.CompassType,
				WithArrow = withArrow
			};
			var uid = pickable.GetInstanceID();
			_markerForResources[uid] = marker;
			_listenMarker.Dispatch(marker);
			pickable.DestroyEvent += () => GetResource(uid);
		}

		public void DestroyResourcesOnIsland(string islandId)
		{
			if (_resources == null || !_resources.TryGetValue(islandId ?? string.Empty, out var onIsland))
				return;
			foreach (var pickable in onIsland.ToArray())
				if (pickable != null)
					Object.Destroy(pickable.gameObject);
			_resources.Remove(islandId ?? string.Empty);
		}

		public void Dispose()
		{
			Destroy();
		}

		/// <summary>
		/// The resource of that uid is gone (picked up): its marker goes.
		/// </summary>
		private void GetResource(int uid)
		{
			if (!_markerForResources.TryGetValue(uid, out var marker))
				return;
			_markerForResources.Remove(uid);
			_unlistenMarker.Dispatch(marker);
		}

		/// <summary>
		/// The island's drop containers, each of the model its table gives, filled with its items, on a drop
		/// place (its own spawn place first); then the one of useful things and those the island's scene holds,
		/// each with its marker.
		/// </summary>
		private void CreateDropContainers()
		{
			_objects = new List<DropContainerComponent>();
			_forIslands = new Dictionary<GameObject, DropContainersForIsland>();
			var max = _environmentModel.GetMaxDropPlaces();
			if (_model.Containers != null && max > 0)
				foreach (var data in _model.Containers)
					for (var i = 0; i < data.Count; i++)
					{
						var index = i == 0 && data.Place < max && !_usedPlaces.Contains(data.Place) ? data.Place : GetRandomPlace(max);
						_usedPlaces.Add(index);
						var place = _environmentModel.GetPlaceForDropContainer(index);
						var drop = Object.Instantiate(_fabric.GetContainer(data.Container, data.PrefabIndex), place.position, place.rotation, place);
						AddContainer(drop, data, data.Items ?? new List<ItemForAdd>());
					}
			CreateUsefulContainer();
			FindAndAddDropContainersFromIsland();
			_markerInstaller.CreateMarkers(_objects, false);
		}

		/// <summary>
		/// A container of the unique things the player lacks, on a free drop place, when there are some.
		/// </summary>
		private void CreateUsefulContainer()
		{
			var items = _useFulDropManager.GetIfNeededUsefulItems();
			var max = _environmentModel.GetMaxDropPlaces();
			if (items.Count == 0 || max == 0)
				return;
			var place = _environmentModel.GetPlaceForDropContainer(GetRandomPlace(max));
			var drop = new GameObject("UsefulContainer").AddComponent<DropContainerComponent>();
			drop.transform.SetParent(place);
			drop.transform.position = place.position;
			AddContainer(drop, new DropContainersForIsland("UsefulContainer", TypeDropContainers.Standart, 1, new List<DropSpawn>()), items);
		}

		private void AddContainer(DropContainerComponent drop, DropContainersForIsland data, List<ItemForAdd> items)
		{
			var container = new Container
			{
				Uid = data.Container + "_" + drop.GetInstanceID(),
				TypeDropContainers = data.Type,
				IsDoubled = data.IsDoubled,
				dropContainer = drop.gameObject,
				OnClose = SaveContainers
			};
			container.FillStorage(items);
			drop.SetUid(container.Uid);
			_dropContainerManager.Containers[container.Uid] = container;
			_forIslands[drop.gameObject] = data;
			_objects.Add(drop);
		}

		/// <summary>
		/// Keeps what the container still holds in its island data; an emptied one goes.
		/// </summary>
		private void SaveContainers(GameObject dropObject, Container container)
		{
			var left = container.GetItemsFromStorage();
			if (_forIslands.TryGetValue(dropObject, out var data))
				data.Items = left.Value;
			if (left.Items.Count == 0)
				OnRemoveContainer(dropObject.GetComponent<DropContainerComponent>());
		}

		/// <summary>
		/// The drop containers the island's scene holds itself.
		/// </summary>
		private void FindAndAddDropContainersFromIsland()
		{
			foreach (var drop in _environmentModel.GetMyDropContainers())
				if (drop != null && !_objects.Contains(drop))
					_objects.Add(drop);
		}

		public int GetGeneratedCountContainers() => 0;
		public int GetSeeObjects() => 0;

		/// <summary>
		/// The container is gone from the island: one fewer of its data, and its object is destroyed.
		/// </summary>
		private void OnRemoveContainer(DropContainerComponent drop)
		{
			if (drop == null || !_objects.Remove(drop))
				return;
			if (_forIslands.TryGetValue(drop.gameObject, out var data))
			{
				data.Count--;
				_forIslands.Remove(drop.gameObject);
			}
			_dropContainerManager.Containers.Remove(drop.Uid ?? string.Empty);
			drop.Destroy();
		}

		/// <summary>
		/// The container the player is opening was removed: when it is one of the island's, it goes.
		/// </summary>
		private void RemoveMarkedContainer()
		{
			var current = _dropContainerManager.CurrentContainer?.dropContainer;
			if (current != null)
				OnRemoveContainer(current.GetComponent<DropContainerComponent>());
		}

		/// <summary>
		/// The unloadLevel flag separates an enemy removed by a level unload from one destroyed in
		/// play.
		/// </summary>
		private void OnEnemyDestroy(IEnemyManager enemyManager, bool unloadLevel)
		{
			if (unloadLevel || _model?.Enemies == null)
				return;
			// The fabric tells when its last enemy is killed: the island has none left.
			_model.Enemies.Clear();
		}

		private void Save()
		{
		}

		public IslandModel GetModel() => _model;

		private void LogsLoad()
		{
		}

		/// <summary>
		/// What the island gives when its things are all taken; cleared when the player leaves it.
		/// </summary>
		public System.Action OnReward;
	}
}
