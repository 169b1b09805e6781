using System.Collections.Generic;
using DefaultNamespace;
using DefaultNamespace.CheckForDestroy;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
	/// <summary>
	/// Facade for the building mode; the public members are the operations other systems call by
	/// instance id or save key.
	/// </summary>
	public class NewBuild : INewBuild
	{
		private readonly NewBuildData _data;
		
		private readonly NewBuildInstaller.BuildNow _buildNow;
		
		private readonly NewBuildSettings _settings;
		
		private readonly NewConstructions _constructions;
		
		private readonly DiContainer _di;
		
		private readonly NewBuildConstructionsView _view;
		
		private IConstructionSource _constructionSource;
		
		/// <summary>
		/// One destroy checker per construction type, consulted before a building may be removed.
		/// </summary>
		private readonly Dictionary<NewConstructionTypes, ICheckForDestroy> _checkers;
		
		/// <summary>
		/// Holds the full building values returned by GetAllBuildings.
		/// </summary>
		private List<NewBuildFullValue> _cache;

		public void Show(bool isShow)
		{
			_view.gameObject.SetActive(isShow);
		}

		public void Build(NewBuildValue value)
		{
			CreateConstruction(value);
		}

		private void CreateConstruction(NewBuildValue value)
		{
			var construction = _constructions.Get(value.Uid);
			if (string.IsNullOrEmpty(value.Unique))
				value.Unique = CreateUniqueForBuilding();
			value.Type = (int)construction.Type;
			value.Scale = construction.Size;

			var go = CreateConstructionView(value.Uid, value.Position, value.Angle, value.Skin);
			value.InstanceId = go.GetInstanceID();
			NewCache.AllNewBuilds[go] = value;
			_buildNow.Dispatch(value, go);
		}

		private GameObject CreateConstructionView(string uid, Vector3 position, Vector3 angle, string skin)
		{
			var go = _view.Create(_constructionSource.GetConstructionPrefab(uid), position, angle);
			// A skin is a child of the construction's view, shown by its name.
			var skinView = string.IsNullOrEmpty(skin) ? null : go.transform.Find(skin);
			if (skinView != null)
				skinView.gameObject.SetActive(true);
			return go;
		}

		private string CreateUniqueForBuilding()
		{
			return System.Guid.NewGuid().ToString();
		}

		private void BuildAll()
		{
			foreach (var value in _cache.ConvertAll(x => x.Value))
				CreateConstruction(value);
		}

		public void Destroy(int instanceId)
		{
			var go = _view.GetBuilding(instanceId);
			if (go != null)
				NewCache.AllNewBuilds.Remove(go);
			_view.DestroyBuilding(instanceId);
		}

		public bool IsCanReplace(int instanceId)
		{
			var value = Get(instanceId);
			return value != null && !ForbiddenForReplace(value);
		}

		public bool IsCanDestroy(int instanceId)
		{
			var value = Get(instanceId);
			return value != null && !ForbiddenForDestroy(value) && IsCanDestroyFromChecker(instanceId);
		}

		private bool IsCanDestroyFromChecker(int instanceId)
		{
			var value = Get(instanceId);
			if (!_checkers.TryGetValue((NewConstructionTypes)value.Type, out var checker))
				return true;
			return checker.IsCan(value, _constructions.Get(value.Uid), _view.GetBuilding(instanceId));
		}

		public void Rotate(int instanceId)
		{
			var value = Get(instanceId);
			var angles = _settings.GetAngles((NewConstructionTypes)value.Type);
			if (angles.Count == 0)
				return;
			// The next allowed angle after the current one, from the first again after the last.
			var next = angles.Find(x => x > value.Angle.y + 0.01f);
			if (!angles.Exists(x => x > value.Angle.y + 0.01f))
				next = angles[0];
			value.Angle = new Vector3(value.Angle.x, next, value.Angle.z);
			_view.Rotate(instanceId, next);
		}

		public bool Hit(int instanceId)
		{
			var value = Get(instanceId);
			if (value == null || ForbiddenForDestroy(value))
				return false;
			value.Hits++;
			if (value.Hits < _settings.HitsForDestroy)
				return false;
			Destroy(instanceId);
			return true;
		}

		public int GetHits(int instanceId)
		{
			return Get(instanceId)?.Hits ?? 0;
		}

		public bool Load(string key)
		{
			if (!PlayerPrefs.HasKey(key))
				return false;
			var list = JsonUtility.FromJson<NewBuildList>(PlayerPrefs.GetString(key));
			_cache = list.Data1.ConvertAll(x => new NewBuildFullValue { Value = x });
			BuildAll();
			return true;
		}

		public void Erase(string key)
		{
			PlayerPrefs.DeleteKey(key);
		}

		public  List<NewBuildFullValue> GetAllBuildings()
		{
			_cache = new List<NewBuildFullValue>();
			foreach (var pair in NewCache.AllNewBuilds)
				_cache.Add(new NewBuildFullValue { Value = pair.Value, Object = pair.Key, Type = (NewConstructionTypes)pair.Value.Type });
			return _cache;
		}

		public void SetConstructionSource(IConstructionSource source)
		{
			_constructionSource = source;
		}

		private bool ForbiddenForDestroy(NewBuildValue building)
		{
			return _constructions.ForbiddenForDestroy.Contains(building.Uid) ||
			       _settings.NoDestroyBuilding != null && System.Array.IndexOf(_settings.NoDestroyBuilding, building.Uid) >= 0;
		}

		/// <summary>
		/// Public so the replacer side can refuse to pick up protected buildings before moving
		/// them.
		/// </summary>
		public bool ForbiddenForReplace(NewBuildValue building)
		{
			return _constructions.ForbiddenForReplace.Contains(building.Uid);
		}

		private NewBuildValue Get(int instanceId)
		{
			var go = _view.GetBuilding(instanceId);
			return go != null && NewCache.AllNewBuilds.TryGetValue(go, out var value) ? value : null;
		}
	}
}
