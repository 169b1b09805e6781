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
		/// Only stores the references and spawns nothing. Here "places" is the environment model
		/// and "model" is the island, so the order differs from CreateTrash and CreateResources.
		/// </summary>
		public void Create(EnvironmentModel places, IslandModel model)
		{
			_model = model;
			_environmentModel = places;
		}

		private void Listen()
		{
		}

		private void Unlisten()
		{
		}

		public void Destroy()
		{
		}

		private void CreateEnemies()
		{
		}

		private bool TutorDone() => false;
		/// <summary>
		/// The result is meant as an index below max.
		/// </summary>
		private int GetRandomPlace(int max) => 0;

		public void CreateTrash(IslandModel model, EnvironmentModel places)
		{
		}

		public void DestroyTrash(string id)
		{
		}

		public void CreateAnimals(Vector3 spawnCentr)
		{
		}

		public void CreateResources(IslandModel island, EnvironmentModel places)
		{
		}

		public PickableComponent[] GetResources()
			=> null;

		private PickableComponent GetRandomResourceByWeight(PickableComponent[] items)
			=> null;

		private void CreateResourceMarker(PickableComponent obj, bool withArrow)
		{
		}

		public void DestroyResourcesOnIsland(string islandId)
		{
		}

		public void Dispose()
		{
		}

		private void GetResource(int uid)
		{
		}

		private void CreateDropContainers()
		{
		}

		private void CreateUsefulContainer()
		{
		}

		private void SaveContainers(GameObject obj, Container container)
		{
		}

		private void FindAndAddDropContainersFromIsland()
		{
		}

		public int GetGeneratedCountContainers() => 0;
		public int GetSeeObjects() => 0;

		private void OnRemoveContainer(DropContainerComponent drop)
		{
		}

		private void RemoveMarkedContainer()
		{
		}

		/// <summary>
		/// The unloadLevel flag separates an enemy removed by a level unload from one destroyed in
		/// play.
		/// </summary>
		private void OnEnemyDestroy(IEnemyManager enemyManager, bool unloadLevel)
		{
		}

		private void Save()
		{
		}

		public IslandModel GetModel() => null;

		private void LogsLoad()
		{
		}
	}
}
