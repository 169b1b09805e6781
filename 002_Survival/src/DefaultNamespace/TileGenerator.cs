/*
 * Lays ground tiles in rows across the location width and scrolls them forward. Each row is a list
 * of tiles stored under an increasing key, so the lowest key is the oldest row. FirstGeneration
 * loads the tile and dune prefabs from Resources, clears the rows and creates TileRayOfVisibility
 * rows starting at z 0. Regenerate drops the oldest row and adds a row TileRayOfVisibility cells
 * ahead of the current tile. Some tiles get a dune placed on top.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

namespace DefaultNamespace
{
	public class TileGenerator
	{
		private readonly LocationSettings _settings;

		private Transform _view;
		private List<GameObject> _tilePrefabs;
		private List<GameObject> _dunePrefabs;
		private readonly Dictionary<int, List<GameObject>> _tiles = new Dictionary<int, List<GameObject>>();

		private int _stepByWidth => _settings.WIDTH / _settings.CELL_SIZE;

		public void FirstGeneration()
		{
			LoadPrefabs();
			_tiles.Clear();
			DestroyAll();
			Generate();
		}

		public void Regenerate(int currentTile)
		{
			DestroyRow();
			CreateNewRow(currentTile);
		}

		private void DestroyRow()
		{
			// This throws when no rows exist, so FirstGeneration must run first.
			var destroyed = _tiles[_tiles.Keys.Min()];
			foreach (var o in destroyed)
			{
				GameObject.Destroy(o);
			}

			_tiles.Remove(_tiles.Keys.Min());
		}

		private void CreateNewRow(int currentTile)
		{
			// Tile 5, a ray of 8 and cell size 10 give z 130.
			var z = (currentTile + _settings.TileRayOfVisibility) * _settings.CELL_SIZE;
			GenerateRow(z, 0);
		}

		private void DestroyAll()
		{
			GetView().DestroyChildren();
		}

		private void Generate()
		{
			for (var i = 0; i < _settings.TileRayOfVisibility; i++)
			{
				var z = i * _settings.CELL_SIZE;
				GenerateRow(z, 0);
			}
		}

		private void GenerateRow(int rowNumber, int x)
		{
			var list = new List<GameObject>();
			// x steps from 0 by cell size while below WIDTH: width 30 with cell 10 gives tiles at
			// 0, 10 and 20.
			for (; x < _settings.WIDTH; x += _settings.CELL_SIZE)
			{
				list.Add(GenerateTile(rowNumber, x));
			}

			// The key is the largest key plus one, whatever the z, so key order follows creation
			// order.
			var key = _tiles.Keys.Count != 0 ? _tiles.Keys.Max() + 1 : 0;
			_tiles.Add(key, list);
		}

		private GameObject GenerateTile(int z, int x)
		{
			var go = GameObject.Instantiate(GetRandomTile(), new Vector3(x, 0, z), Quaternion.identity, GetView());
			var dune = GetRandomDune();
			if (dune == null) return go;
			var funs = GameObject.Instantiate(dune, new Vector3(go.transform.localPosition.x, 0, go.transform.localPosition.z), go.transform.rotation, GetView());
			var isUpsTile = funs.AddComponent<UpsTile>();
			isUpsTile._parentView = GetView();
			return go;
		}

		private GameObject GetRandomDune()
		{
			// A dune appears when Random.value is at most PercentageOfDuneSpawn, read as a 0 to 1
			// fraction. The integer Random.Range excludes its upper bound, so every index is
			// valid.
			return Random.value > _settings.PercentageOfDuneSpawn ? null : _dunePrefabs[Random.Range(0, _dunePrefabs.Count)];
		}

		private GameObject GetRandomTile()
		{
			return _tilePrefabs[Random.Range(0, _tilePrefabs.Count)];
		}

		private void LoadPrefabs()
		{
			_tilePrefabs = Resources.LoadAll<GameObject>(_settings.NotDuneTilesPath).ToList();
			_dunePrefabs = Resources.LoadAll<GameObject>(_settings.DuneTilesPath).ToList();
		}

		private Transform GetView()
		{
			if (_view != null) return _view;
			var view = new GameObject(_settings.LocationViewName);
			_view = view.transform;
			return _view;
		}
	}
}
