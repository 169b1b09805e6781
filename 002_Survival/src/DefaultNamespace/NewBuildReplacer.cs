/*
 * Lets the player click a placed building, tints it by whether it may be relocated, and moves it
 * with the build preview. Tick does nothing until Start turns the mode on. While a move runs, Tick
 * only ticks the preview; otherwise a click without cursor motion raycasts and selects the first
 * construction hit. StartMove copies the selected building and destroys it; StopMove builds the
 * preview's value when the preview is right, else rebuilds the copy. Replace signals drive Start,
 * Stop and StartMove.
 */
using System.Collections.Generic;
using DefaultNamespace.Data;
using NewBuild;
using UnityEngine;

namespace DefaultNamespace
{
	public class NewBuildReplacer : INewBuildReplacer, Zenject.ITickable
	{
		private readonly NewBuildData _data;
		
		private readonly NewBuildSettings _settings;
		
		private readonly INewBuild _newBuild;
		
		private readonly INewBuildPreview _buildPreview;
		
		private bool _isShow;
		
		private bool _isMove;
		
		private Vector2 _lastCursorPosition;
		
		private bool _isRightSelect;
		
		private UIBuildingHighlight _selected;
		
		private UIBuildingHighlight _lastSelectedObject;
		
		private NewBuildValue _saveBuilding;
		
		private readonly List<GameObject> _castConstructions;

		public bool IsSelected()
		{
			return _selected != null;
		}

		public GameObject Selected()
		{
			return _selected != null ? _selected.gameObject : null;
		}

		public void Start()
		{
			_isShow = true;
		}

		public void Stop()
		{
			HideMove();
			Deselect();
			_isShow = false;
		}

		public void Tick()
		{
			if (!_isShow)
				return;

			if (_isMove)
			{
				_buildPreview.Tick();
				return;
			}

			// A building is picked on the click, when the cursor has not moved since it went down.
			if (Input.GetMouseButtonDown(0))
				_lastCursorPosition = Input.mousePosition;
			// Selection happens only when the button is released at the cursor position recorded
			// on the press, so dragging selects nothing.
			if (Input.GetMouseButtonUp(0) && (Vector2)Input.mousePosition == _lastCursorPosition && Cast())
				SelectObject();
		}

		private bool Cast()
		{
			_castConstructions.Clear();
			var camera = Camera.main;
			if (camera == null)
				return false;

			var ray = camera.ScreenPointToRay(Input.mousePosition);
			// One construction can have several colliders, so hits are reduced to distinct
			// construction objects; RaycastAll does not sort its hits, so which one lands first is
			// not by distance.
			foreach (var hit in Physics.RaycastAll(ray.origin, ray.direction, _settings.MaxDistanceForBuild))
			{
				var value = _data.GetValueByGameObject(hit.collider.gameObject);
				if (value != null && !_castConstructions.Contains(value.GameObject))
					_castConstructions.Add(value.GameObject);
			}

			return _castConstructions.Count > 0;
		}

		private void SelectObject()
		{
			Deselect();
			var go = _castConstructions[0];
			_selected = go.GetComponent<UIBuildingHighlight>() ?? go.AddComponent<UIBuildingHighlight>();
			// The picked object must be a key in NewCache.AllNewBuilds, or the indexer throws.
			_isRightSelect = _newBuild.IsCanReplace(NewCache.AllNewBuilds[go].InstanceId);
			_selected.SetMaterial(_isRightSelect ? _settings.RightMaterial : _settings.WrongMaterial);
			_lastSelectedObject = _selected;
		}

		private void Deselect()
		{
			if (_selected == null)
				return;
			_selected.ReturnMaterials();
			_selected = null;
		}

		public void StartMove()
		{
			if (!IsSelected() || !_isRightSelect)
				return;

			// The copy kept in _saveBuilding is what StopMove or Stop's path restores if the new
			// spot is rejected.
			SafelyDestroySelectedBuilding();
			_buildPreview.Show(_saveBuilding.Uid, false);
			_buildPreview.CurrentItemWrapper = new BuildingItemWrapper(_saveBuilding);
			_isMove = true;
		}

		public void StopMove()
		{
			if (!_isMove)
				return;

			if (_buildPreview.IsPreviewRight())
				ReplaceIt();
			else
				ReturnSavedBuilding();
			HideMove();
		}

		private void HideMove()
		{
			if (!_isMove)
				return;
			_buildPreview.Hide();
			_isMove = false;
		}

		private void ReplaceIt()
		{
			var value = _buildPreview.GetPreview();
			// The preview supplies position and angle; skin and hit count come from the saved
			// copy, so a moved building keeps its look and damage.
			value.Skin = _saveBuilding.Skin;
			value.Hits = _saveBuilding.Hits;
			_newBuild.Build(value);
			_saveBuilding = null;
		}

		private void SafelyDestroySelectedBuilding()
		{
			var value = NewCache.AllNewBuilds[_selected.gameObject];
			// Fields are copied into a new value before Destroy removes the original from the
			// cache; Build later refills Data, Type, Scale and CanBeRelocated from the
			// construction.
			_saveBuilding = new NewBuildValue
			{
				InstanceId = value.InstanceId, Uid = value.Uid, Position = value.Position, Angle = value.Angle,
				Skin = value.Skin, Hits = value.Hits, Unique = value.Unique, Type = value.Type, Scale = value.Scale
			};
			Deselect();
			_newBuild.Destroy(_saveBuilding.InstanceId);
		}

		private void ReturnSavedBuilding()
		{
			if (_saveBuilding == null)
				return;
			// Unique is still set on the copy, so the rebuilt building keeps its identity while
			// getting a new instance id.
			_newBuild.Build(_saveBuilding);
			_saveBuilding = null;
		}

		/// <summary>
		/// Moves the placed building to where the preview stands, turned as it is, when the preview is
		/// right there; else it stays where it is.
		/// </summary>
		public void Replace(int instanceId)
		{
			// The lookup runs before the preview check, so nothing is destroyed when the preview
			// is wrong.
			var building = _newBuild.Datas.Find(x => x.InstanceId == instanceId);
			if (!_buildPreview.IsPreviewRight())
				return;
			var preview = _buildPreview.GetPreview();
			_newBuild.Destroy(instanceId);
			building.Position = preview.Position;
			building.Angle = preview.Angle;
			_newBuild.Build(building);
		}

		/// <summary>
		/// Replace mode picks buildings while it is on; a building chosen is taken up to be moved.
		/// </summary>
		[Zenject.Inject]
		private void ListenReplace(global::Construct.Replace.Signals.ReplaceSignals replace)
		{
			// Init turns picking on, Reset ends any move and selection, and a true choice starts
			// moving the selected building.
			replace.InitReplace.Listen(_ => Start());
			replace.ResetReplace.Listen(Stop);
			replace.ChooseReplace.Listen(choose =>
			{
				if (choose)
					StartMove();
			});
		}
	}
}
