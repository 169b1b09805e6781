using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.Data;
using DefaultNamespace.Preview;
using DefaultNamespace.Preview.Finders;
using NewBuild.GameDesignerData;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
	/// <summary>
	/// The construction being placed: it stands where the view's centre hits the world, snapped by
	/// its type's helper, and is right where the helper allows it and no placed piece of its group
	/// takes the spot.
	/// </summary>
	public class NewBuildPreview : INewBuildPreview
	{
		private readonly NewBuildSettings _settings;
		private readonly NewConstructions _constructions;
		private readonly NewBuildData _data;
		private readonly NewBuildPreviewView _view;
		private readonly DiContainer _di;

		[Inject] private IConstructionSource _constructionSource;
		private NewConstructionsValue _construction;
		private INewBuildHelper _helper;
		private PreviewTrigger _trigger;
		private GameObject _preview;
		private bool _alwaysWrong;
		private float _altCorrection;
		private string _skin;

		/// <summary>
		/// The preview's object (the preview view while none is shown).
		/// </summary>
		public Transform Preview => _preview != null ? _preview.transform : _view.transform;

		public void SetConstructionSource(IConstructionSource source)
		{
			_constructionSource = source;
		}

		public void Show(string uid, bool alwaysWrong)
		{
			Hide();
			_construction = _constructions.Get(uid);
			_alwaysWrong = alwaysWrong;
			_preview = Object.Instantiate(_constructionSource.GetConstructionPrefab(uid), _view.transform);
			foreach (var component in _preview.GetComponentsInChildren<IDisabledComponentInBuildPreview>())
				component.Disable();
			_trigger = _preview.AddComponent<PreviewTrigger>();
			_trigger.ConstructionsValue = _construction;
			_trigger.id = _preview.GetInstanceID();
			_helper = CreateHelper(_construction.Type);
			_helper.Init(_trigger);
			Tick();
		}

		public void SetSkin(string skin)
		{
			_skin = skin;
		}

		public void Hide()
		{
			if (_preview != null)
				Object.Destroy(_preview);
			_preview = null;
		}

		/// <summary>
		/// Turns to the next angle its type allows.
		/// </summary>
		public void Rotate()
		{
			if (_preview == null)
				return;
			var angles = _settings.GetAngles(_construction.Type);
			if (angles.Count == 0)
				return;
			var next = angles.Find(x => x > _preview.transform.eulerAngles.y + 0.01f);
			if (!angles.Exists(x => x > _preview.transform.eulerAngles.y + 0.01f))
				next = angles[0];
			_preview.transform.eulerAngles = new Vector3(0, next, 0);
		}

		public void SetAltCorrection(float correction)
		{
			_altCorrection = correction;
		}

		public bool IsPreviewRight()
		{
			if (_alwaysWrong || _preview == null)
				return false;
			var position = _preview.transform.position;
			var size = _construction.Size;
			var group = Group(_construction.Type);
			// Pieces that merely touch at the borders don't take the spot.
			return _helper.CheckPlace(position, size) &&
			       !_data.Collide(position, size * 0.9f).Exists(x => group.Contains((NewConstructionTypes)x.Type));
		}

		public NewBuildValue GetPreview()
		{
			return new NewBuildValue
			{
				Uid = _construction.Uid, Position = _preview.transform.position, Angle = _preview.transform.eulerAngles,
				Skin = _skin, Type = (int)_construction.Type, Scale = _construction.Size
			};
		}

		/// <summary>
		/// Follows the point the view's centre hits, raised by the altitude correction, on the
		/// helper's grid.
		/// </summary>
		public void Tick()
		{
			var camera = Camera.main;
			if (_preview == null || camera == null)
				return;
			var ray = camera.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f));
			// The preview's own colliders are looked through.
			var hit = Physics.RaycastAll(ray.origin, ray.direction, _settings.MaxDistanceForBuild)
				.Where(x => !x.transform.IsChildOf(_preview.transform)).OrderBy(x => x.distance).FirstOrDefault();
			if (hit.collider == null)
				return;
			_trigger.CursorOffset = hit.point;
			_preview.transform.position = _helper.ToGrid(hit.point + Vector3.up * _altCorrection, _construction);
		}

		private INewBuildHelper CreateHelper(NewConstructionTypes type)
		{
			switch (type)
			{
				case NewConstructionTypes.Floor:
				case NewConstructionTypes.Foundation:
				case NewConstructionTypes.Roof:
					return _di.Instantiate<NewBuildHelperForFloor>();
				case NewConstructionTypes.Wall:
					return _di.Instantiate<NewBuildHelperForWall>();
				case NewConstructionTypes.Pillar:
					return _di.Instantiate<NewBuildHelperForPillar>();
				case NewConstructionTypes.InWater:
					return _di.Instantiate<NewBuildHelperInWater>();
				case NewConstructionTypes.WallDecor:
					return _di.Instantiate<NewBuildHelperForWallDecor>();
				case NewConstructionTypes.FloorHalf:
					return _di.Instantiate<NewBuildHelperForFloorHalf>();
				case NewConstructionTypes.Ladder:
				case NewConstructionTypes.Stairs:
					return _di.Instantiate<NewBuildHelperForLadder>();
				case NewConstructionTypes.SupportFloor:
					return _di.Instantiate<NewBuildHelperForSupportFloor>();
				default:
					return _di.Instantiate<NewBuildHelperForOrdinary>();
			}
		}

		/// <summary>
		/// The types that can't share a spot with this one: its group in the settings, else itself.
		/// </summary>
		private List<NewConstructionTypes> Group(NewConstructionTypes type)
		{
			foreach (var group in new[] { _settings.FloorGroup, _settings.WallGroup, _settings.OrdinaryGroup })
				if (group != null && group.Contains(type))
					return group;
			return new List<NewConstructionTypes> { type };
		}

		[Inject] private INewBuild _build;
		private BuildingItemWrapper _currentItemWrapper;

		/// <summary>
		/// The building taken up to be moved; the preview turns to its rotation as it is set.
		/// </summary>
		public BuildingItemWrapper CurrentItemWrapper
		{
			get => _currentItemWrapper;
			set
			{
				_currentItemWrapper = value;
				TransformInstantiatedObject();
			}
		}

		/// <summary>
		/// The building taken up stands again where it stood (once: one standing is left as it is).
		/// </summary>
		public void RollBack()
		{
			var building = _currentItemWrapper.Building;
			if (building.GameObject == null)
				_build.Build(building);
		}

		public void TransformInstantiatedObject()
		{
			if (_preview != null && _currentItemWrapper != null)
				_preview.transform.eulerAngles = new Vector3(0, _currentItemWrapper.Rotation, 0);
		}

		public INewBuildPreview ItemPreview => this;

		/// <summary>
		/// A turned preview snaps again to its helper's grid.
		/// </summary>
		public void UpdateRotation() => Tick();
	}
}
