using System;
using System.Collections.Generic;
using System.Linq;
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
	public class NewBuild : INewBuild, IInitializable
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
			value.Data = construction;
			value.CanBeRelocated = !ForbiddenForReplace(value);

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

		private GroundFloorData _currentGroundFloor;

		private PositionHolder _positionHolder;

		private bool _isRotateBlocked;

		/// <summary>
		/// What the lost constructor did: the construction source is the bound one until another is
		/// set, and each type that has one gets its destroy checker.
		/// </summary>
		public void Initialize()
		{
			_constructionSource ??= _di.Resolve<IConstructionSource>();
			_checkers[NewConstructionTypes.Floor] = _di.Instantiate<CheckFloorForDestroy>();
			_checkers[NewConstructionTypes.Wall] = _di.Instantiate<CheckWallForDestroy>();
			_checkers[NewConstructionTypes.Ladder] = _di.Instantiate<CheckLadderForDestroy>();
			_checkers[NewConstructionTypes.Ordinary] = _di.Instantiate<CheckOrdinaryForDestroy>();
			_checkers[NewConstructionTypes.SupportFloor] = _di.Instantiate<CheckSupportFloorForDestroy>();
		}

		public GroundFloorData CurrentGroundFloor
		{
			get => _currentGroundFloor ??= new GroundFloorData(this);
			set => _currentGroundFloor = value;
		}

		/// <summary>
		/// The ground floor's placement markers, under the constructions' view.
		/// </summary>
		public PositionHolder PositionHolder
		{
			get
			{
				if (_positionHolder != null)
					return _positionHolder;
				_positionHolder = new PositionHolder { Position = new GameObject(nameof(PositionHolder)) };
				_positionHolder.Position.transform.SetParent(_view.transform);
				return _positionHolder;
			}
		}

		public Action EndLoadGeneration { get; set; }

		/// <summary>
		/// A new ground floor is generated to build on; it is ready at once.
		/// </summary>
		public void LoadGeneration()
		{
			CurrentGroundFloor = new GroundFloorData(this);
			EndLoadGeneration?.Invoke();
		}

		/// <summary>
		/// Each placed construction of the uid is built again where it stands.
		/// </summary>
		public void ReloadProxy(string uid, global::NewBuild.GameDesignerData.NewConstructions.StartData data)
		{
			foreach (var value in NewCache.AllNewBuilds.Values.Where(x => x.Uid == uid).ToList())
			{
				Destroy(value.InstanceId);
				CreateConstruction(value);
			}
		}

		/// <summary>
		/// The ground floor's building becomes the uid's construction, which may be turned again.
		/// </summary>
		public void PreviewForPlace(string uid, bool isProxy)
		{
			CurrentGroundFloor.Building = new NewBuildValue { Uid = uid, Data = _constructions.Get(uid) };
			_isRotateBlocked = false;
		}

		/// <summary>
		/// Builds the ground floor's building at its chosen point (the raised one when chosen, else
		/// the player's side for a player-side building) and hands over its object.
		/// </summary>
		public void BuildProxy(Action<GameObject> onBuild)
		{
			var floor = CurrentGroundFloor;
			var value = floor.Building;
			value.Position = floor.ActiveCelestialPosition ? floor.CelestialPosition
				: value.Data != null && value.Data.PlayerSide && floor.ActivePlayerSidePosition ? floor.PlayerSidePosition
				: floor.Position;
			CreateConstruction(value);
			onBuild?.Invoke(_view.GetBuilding(value.InstanceId));
		}

		/// <summary>
		/// The placed construction of the object, or a new value of the uid where the object stands.
		/// </summary>
		public NewBuildValue CreatePreviewValue(GameObject instance, string uid)
		{
			if (NewCache.AllNewBuilds.TryGetValue(instance, out var placed))
				return placed;
			return new NewBuildValue
			{
				Uid = uid, Position = instance.transform.position, Angle = instance.transform.eulerAngles, Data = _constructions.Get(uid)
			};
		}

		public void SetPreviewValue(NewBuildValue value)
		{
			CurrentGroundFloor.CurrentPreviewValue = value;
		}

		public void SetUidPosition(string uid, Vector3 position)
		{
			foreach (var pair in NewCache.AllNewBuilds.Where(x => x.Value.Uid == uid))
			{
				pair.Value.Position = position;
				pair.Key.transform.position = position;
			}
		}

		/// <summary>
		/// Turns the ground floor's building to the angle before it is built, unless turning it is
		/// blocked; it turns at once, so nothing is animated.
		/// </summary>
		public void Rotate(int angle, bool isAnimated)
		{
			if (_isRotateBlocked || CurrentGroundFloor.Building == null)
				return;
			CurrentGroundFloor.Building.Angle = new Vector3(0, angle, 0);
		}

		public void BlockRotate()
		{
			_isRotateBlocked = true;
		}

		/// <summary>
		/// The buildings beyond the point on each side: right and left along x, top and down along z.
		/// </summary>
		public List<NewBuildFullValue> GetDataToMoveRight(float x, float z) => GetAllBuildings().FindAll(b => b.Value.Position.x > x);

		public List<NewBuildFullValue> GetDataToMoveTop(float x, float z) => GetAllBuildings().FindAll(b => b.Value.Position.z > z);

		public List<NewBuildFullValue> GetDataToMoveLeft(float x, float z) => GetAllBuildings().FindAll(b => b.Value.Position.x < x);

		public List<NewBuildFullValue> GetDataToMoveDown(float x, float z) => GetAllBuildings().FindAll(b => b.Value.Position.z < z);

		private NewBuildValue Get(int instanceId)
		{
			var go = _view.GetBuilding(instanceId);
			return go != null && NewCache.AllNewBuilds.TryGetValue(go, out var value) ? value : null;
		}

		private Vector3 _previewScale = Vector3.one;

		public void Preview(string uid)
		{
			PreviewForPlace(uid, false);
			_previewScale = Vector3.one;
		}

		public void MoveInspector(Vector3 position) => CurrentGroundFloor.Building.Position = position;

		public void RotateInspector(int angle) => Rotate(angle, false);

		public NewConstructionsValue GetCopy(string uid) => _constructions.Clone(uid);

		public void SwapPreview(NewConstructionsValue value)
		{
			CurrentGroundFloor.Building.Uid = value.Uid;
			CurrentGroundFloor.Building.Data = value;
		}

		public void SwapPreview(string uid) => SwapPreview(_constructions.Get(uid));

		public void SwapPreview(NewConstructionsValue value, float scaleX, float scaleZ)
		{
			SwapPreview(value);
			ScalePreview(new Vector3(scaleX, 1, scaleZ));
		}

		/// <summary>
		/// The preview shows the look (skin) of that name.
		/// </summary>
		public void SwapPrefabPreview(string skin) => CurrentGroundFloor.Building.Skin = skin;

		public void ScalePreview(Vector3 scale) => _previewScale = scale;

		/// <summary>
		/// Builds the preview where it stands, at its scale, with none of the placing checks.
		/// </summary>
		public void BuildNowNoChecks()
		{
			var value = CurrentGroundFloor.Building;
			CreateConstruction(value);
			_view.GetBuilding(value.InstanceId).transform.localScale = _previewScale;
		}

		public List<NewBuildValue> Datas => _data.Keys();
	}
}
