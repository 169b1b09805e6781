/*
 * Shows the player model dressed in whatever the equipment storage holds and frames it with its
 * own child camera. Start gathers the camera, cloth markers and body parts, takes the default
 * outfit, subscribes to the pause signal and calls InitCloth. InitCloth poses the model, sets the
 * camera and gloves on its first run, then dresses it. Every frame after that, Update sets cloth
 * fire speeds while unpaused and re-dresses when any watched slot's uid differs from the
 * _currentCloth snapshot. Dressing rebinds markers to model objects by name, compares each slot's
 * old and new item, refreshes the snapshot and shows the default outfit when the chest slot is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Containers;
using Things.Enums;
using Things.Models;
using UnityEngine;
using UnityEngine.Playables;
using Zenject;

namespace Survival.Player3d
{
	/// <summary>
	/// Содержит анимации и префабы игрока
	/// </summary>
	[RequireComponent(typeof(Animator))]
	public class Player3dView : MonoBehaviour, IPlayer3d {
		/// <summary>
		/// PhotoModeManager.Listen hands this shared texture to CameraMovement.OnChangeTarget.
		/// </summary>
		public static RenderTexture TargetTexture;

		[SerializeField] private GameObject _player;
		[SerializeField] private GameObject _gloves;
		private IStorage _equipment;
		private Acme.Gui.Signals.Pause _pause;
		private ClothData _clothData;
		private Other.ArmorCorrection _armorCorrection;
		/// <summary>
		/// False until Start has finished, so Update never reads the marker list or the snapshot
		/// before they exist.
		/// </summary>
		private bool _lastProVersion;
		private bool _isPause;
		private Camera _camera;
		
		/// <summary>
		/// Snapshot of the items last dressed, indexed by (int)ClothType, with null for an empty
		/// slot; CheckClothChanged compares it with the equipment.
		/// </summary>
		private Item[] _currentCloth;
		private List<ClothMarker> _clothGameobjects;
		private List<BodyParts> _bodyParts;

		private List<Cloth> _defaultSet;
		
		/// <summary>
		/// Guards the one-time camera and glove setup in InitCloth.
		/// </summary>
		private bool _onceChange;

		[Inject]
		private void Inject(Acme.Gui.Signals.Pause pause, ClothData clothData, Other.ArmorCorrection armorCorrection, [Inject(Id = Identity.Equipment)] IStorage equipment) {
			_pause = pause;
			_equipment = equipment;
			_clothData = clothData;
			_armorCorrection = armorCorrection;
		}

		private void Awake()
		{
			_currentCloth = new Item[4];
			
			if (this._player != null)
				this._player.SetActive(false);

			// DamagePlayer's OnDamageRestoration hook now rotates this model through SetAngle.
			DamagePlayer.OnDamageRestoration = this.SetAngle;
		}

		private void Put(Item item) => _equipment.Put(item);

		private void DisableBodyParts(TypeBodyParts[] parts) {
			foreach (var markers in _clothGameobjects.Where(markers => parts.Contains(markers.TypeBodyParts)))
				markers.Marker.SetActive(false);

			foreach (var bodyParts in _bodyParts.Where(bodyParts => parts.Contains(bodyParts.TypeBodyParts)))
				bodyParts.Part.SetActive(false);
		}

		private void EnableNeededCloth(ThingClass type, string uid)
		{
			var markers = _clothGameobjects.Where(x => x.ClothId == uid || x.ClothType == type);

			foreach (var marker in markers)
				marker.Marker.SetActive(true);
		}

		public void SetAngle(float angle) => transform.DoLocalRotation(angle);

		private void Update()
		{
			if (!this._lastProVersion)
				return;

			if (!_pause.IsPause)
				foreach (var cloth in this._clothGameobjects)
				{
					var fire = cloth.Fire;

					if (fire == null)
						continue;

					// Assigning through the copied MainModule still writes to the particle system,
					// so each fire keeps its marker's speed; markers without a fire are skipped
					// above.
					var main = fire.main;

					main.simulationSpeed = cloth.FireSpeed;
				}
			
			// This check runs even while paused, so equipment changes made during a pause still
			// re-dress the model.
			if (CheckClothChanged())
				CollectCloth();
		}

		public void UpdateCloth() => CollectCloth();

		private void CreateCurrentCloth()
		{
			for (var i = (int)ClothType.Head; i < _currentCloth.Length; i++)
			{
				var type = (ClothType) i;
				this._currentCloth[i] = _equipment.Empty(type) ? null : _equipment.Get(type);
			}
		}

		private void Changed(Item before, Item after)
		{
			if (before == null && after == null)
				return;

			// The kind comes from the new item, or from the old one when it was taken off. For
			// example, removing a head item leaves after null, so that item's kind selects the
			// markers hidden below.
			var type = after?.Kind ?? before.Kind;

			var markers = _clothGameobjects.Where
				(
					x => x.ClothType == type
				);

			foreach (var marker in markers)
			{
				// A new item lets each marker of that type react to the swap itself; no new item
				// hides the marker.
				if (after != null)
					marker.Changed(before, after);

				else
					marker.Marker.SetActive(false);
			}
		}

		private void ChangeFire(Item item, string on)
		{
		}
		
		/// <summary>
		/// Compares the equipped uid of the chest, legs, head and fingers slots with the snapshot,
		/// stopping at the first difference. Both sides read an empty slot as Base.UID.None, so an
		/// empty slot that stays empty is no change. Example: a snapshot with head null and
		/// equipment with a head item of uid X gives UID.None versus X, so it returns true.
		/// </summary>
		private bool CheckClothChanged()
		{
			var targets = new [] { ClothType.Chest, ClothType.Legs, ClothType.Head, ClothType.Fingers };
			
			if (_currentCloth.Length < targets.Length)
				return false;

			var result = false;
			
			foreach (var type in targets)
			{
				var realUid = _equipment.Empty(type) ? Base.UID.None : _equipment.Get(type).Uid.Value;
				
				var itemUid = _currentCloth[(int)type] == null ? Base.UID.None : _currentCloth[(int)type].Uid.Value;

				if (realUid == itemUid) continue;
				
				result = true;
				break;
			}

			return result;
		}

		private void InitCloth()
		{
			// A model with no camera of its own (a blank prefab: the model is art) is not posed or dressed.
			if (_camera == null)
				return;

			var animator = this.GetComponent<Animator>();

			// Evaluating the animator with zero time applies the current pose before the model is
			// made visible.
			animator.Update(0);

			this._player.SetActive(true);

			if (!this._onceChange)
			{
				_camera.orthographicSize = this._armorCorrection.CameraZoom(ScreenOrientation.Portrait, _player.name);

				_camera.transform.LookAt(this._player.transform.Find(this._armorCorrection.FindAngleBone));

				_camera.transform.position = _armorCorrection.CameraPosition(_player.name);

				this.SetGloves();

				this._onceChange = true;
			}

			this.CollectBodyParts();

			this.CollectCloth();
		}

		private void SetCloth()
		{
			// Each slot goes from what was worn to what the equipment holds now, so a cloth taken
			// off is hidden.
			var worn = (Item[])_currentCloth.Clone();
			CreateCurrentCloth();

			for (var i = (int)ClothType.Head; i < _currentCloth.Length; i++)
				this.Changed(worn[i], _equipment.Empty((ClothType) i) ? null : _equipment.Objects[i]);

			// Runs after the snapshot is refreshed, since it reads the chest slot from it.
			this.SetDefaultIfEmpty();
		}
		
		private void SetDefaultIfEmpty()
		{
			if (!this.IsEmptyByType(ClothType.Chest))
				return;
			
			foreach (var cloth in this._defaultSet)
			{
				// Default markers must match both type and uid, with the uid lower-cased to match
				// the marker ids.
				var markers = this._clothGameobjects.Where
				(
					x => x.ClothType == cloth.Type && x.ClothId == cloth.UID.ToLower()
				);

				foreach (var marker in markers)
					marker.Marker.SetActive(true);
			}
		}

		private bool IsEmptyByType(ClothType type) => _currentCloth[(int) type] == null;
		
		/// <summary>
		/// Finds the model's camera, cloth markers and body parts, takes the default outfit, listens
		/// to the pause and dresses the model; from then on it follows the equipment each frame.
		/// </summary>
		private void Start()
		{
			_camera = GetComponentInChildren<Camera>(true);
			_clothGameobjects = GetComponentsInChildren<ClothMarker>(true).ToList();
			_bodyParts = GetComponentsInChildren<BodyParts>(true).ToList();
			_defaultSet = _clothData.GetDefaultSet();
			_pause.OnChangeValue.Listen(OnPause);
			InitCloth();
			// Set last, so Update starts following the equipment only after the first dressing.
			_lastProVersion = true;
		}

		private void OnDestroy() => this._pause.OnChangeValue.Remove(this.OnPause);

		private void OnPause(bool state)
		{
			this.GetComponent<Animator>().enabled = !state;

			this._isPause = state;
		}

		/// <summary>
		/// Returns the first marker with this id, or null before Start has collected the markers.
		/// </summary>
		private GameObject GetObj(string uid)
		{
			if (this._clothGameobjects == null)
				return null;

			var marker = this._clothGameobjects.Find(x => x.ClothId == uid);

			return marker?.Marker;
		}

		private void CollectCloth()
		{
			// The marker list is replaced by the filtered one, so a marker whose name is not found
			// under the model is dropped for good from later passes.
			this._clothGameobjects = this.GetClothMarkerFromNames();

			SetCloth();
		}

		private List<ClothMarker> GetClothMarkerFromNames()
		{
			List<ClothMarker> result = new List<ClothMarker>() { };

			foreach (ClothMarker marker in this._clothGameobjects)
			{
				// Lookups are relative to the model object; the name is then looked up again from
				// the found object's parent.
				var find = _player.transform.Find(marker.Name);

				if (find == null)
					continue;

				var parent = find.parent;

				if (parent == null)
					continue;

				var marker1 = parent.Find(marker.Name).gameObject;

				if (marker1 == null)
					continue;

				Debug.Log($"ClothMarker name: {marker1.name} ({marker1.GetInstanceID()}); ClothType: {marker.ClothType}; ClothId: {marker.ClothId}");

				marker.Marker = marker1;

				result.Add(marker);
			}

			return result;
		}

		private void CollectBodyParts()
		{
			if (this._bodyParts == null)
				return;

			foreach (var part in this._bodyParts)
				if (this._player.transform.Find(part.Name))
					part.Part = this._player.transform.Find(part.Name).gameObject;

			// Unlike cloth markers, body parts whose object is not found stay in the list, flagged
			// IsNull.
			this._bodyParts = GetBodyPartsFromNames();
		}

		private List<BodyParts> GetBodyPartsFromNames()
		{
			return _bodyParts.Select(part => {

				var found = this._player.transform.Find(part.Name);
				var parent = found == null ? null : found.parent;
				if (parent == null)
                {
					part.IsNull = true;
					return part;
                }
				
				var bodyPart = parent.Find(part.Name);
				if (bodyPart == null)
				{
					part.IsNull = true;
					return part;
				}
				part.Part = bodyPart.gameObject;
				return part;
			}).ToList();
		}

		private Transform GetRoot(string root) => this._player.transform.Find(root) == null ? null : this._player.transform.Find(root).Find(root);

		private void SetGloves()
		{
			// A copy of the body's material instance, so the gloves match the body without sharing
			// its material object.
			Material material = new Material(this._player.transform.Find("mouse1body").GetComponent<SkinnedMeshRenderer>().material);

			// Gloves are looked up along a fixed arm bone path; without them, nothing else here
			// runs.
			this._gloves = this._player.transform.Find("LowerArm_L/UpperArm_L/Shoulder_L/Collar_L/Arm_L").Find("Glove")?.gameObject;

			if (this._gloves != null)
			{
				var render = this._gloves.GetComponent<SkinnedMeshRenderer>();

				render.material = material;

				var att1 = this._gloves.transform.Find("Att1").gameObject.GetComponent<SkinnedMeshRenderer>();

				if (att1 != null)
					att1.material = material;

				var att2 = this._gloves.transform.Find("Att2").gameObject.GetComponent<SkinnedMeshRenderer>();

				if (att2 != null)
					att2.material = material;
			}
		}

		/// <summary>
		/// Gives the hat and head the body's shader and render queue. Then, for each renderer,
		/// looks for an equipped Armor or Helmet item with a marker named after it and applies that
		/// item's atlas material.
		/// </summary>
		private void ChangeShader()
		{
			this._player.transform.Find("mouse2hat").GetComponent<SkinnedMeshRenderer>().material.shader = this._player.transform.Find("mouse1body").GetComponent<SkinnedMeshRenderer>().material.shader;

			this._player.transform.Find("mouse2hat").GetComponent<SkinnedMeshRenderer>().material.renderQueue = this._player.transform.Find("mouse1body").GetComponent<SkinnedMeshRenderer>().material.renderQueue;

			this._player.transform.Find("mouse3head").GetComponent<SkinnedMeshRenderer>().material.shader = this._player.transform.Find("mouse1body").GetComponent<SkinnedMeshRenderer>().material.shader;

			this._player.transform.Find("mouse3head").GetComponent<SkinnedMeshRenderer>().material.renderQueue = this._player.transform.Find("mouse1body").GetComponent<SkinnedMeshRenderer>().material.renderQueue;

			foreach (var bodyRenderer in this._player.GetComponentsInChildren<SkinnedMeshRenderer>(true))
			{
				var list = this._equipment.Objects.Where(x => x != null).ToList()
					.FindAll
					(
						x =>
							(string.Equals(x.Type.ToString(), "Armor", StringComparison.Ordinal) ||
							 string.Equals(x.Type.ToString(), "Helmet", StringComparison.Ordinal)) &&
							this._clothGameobjects.FindAll(y => y.ClothId == x.Uid.Value.ToLower()) != null &&
							this._clothGameobjects.FindAll(y => y.ClothId == x.Uid.Value.ToLower())
								.Exists(z => string.Equals(z.Name, bodyRenderer.transform.name, StringComparison.Ordinal))
					);

				foreach (var current in list)
				{
					LoaderModel loaderModel;
					loaderModel.Uid = current.Uid.Value;
					loaderModel.Name = current.Name ?? string.Empty;

					var itemAtlas = AtlasRepository.Cache.LoadIcon(loaderModel);

					if (itemAtlas == null)
						continue;

					SkinnedMeshRenderer target;

					if (itemAtlas.material == null)
						continue;

					var clothMarker = this._clothGameobjects.FindAll(x => x.ClothId == current.Uid.Value)
						.Find(y => y.Name == bodyRenderer.transform.name);

					if (clothMarker == null)
						continue;

					var markerObject = clothMarker.Marker;

					// Without a marker object the body renderer itself is the target. Otherwise
					// the marker's renderer gets its first material plus the atlas material.
					if (markerObject == null)
						target = bodyRenderer;
					else
						(target = markerObject.GetComponent<SkinnedMeshRenderer>()).materials = new Material[]
						{
							target.materials[0], itemAtlas.material
						};

					target.material.CopyPropertiesFromMaterial(itemAtlas.material);

					// Only the first item that gets this far is applied to each renderer.
					break;
				}
			}
		}
	
		private static class Base
		{
			/// <summary>The uid an empty cell reads as.</summary>
			public static class UID
			{
				public const string None = "empty";
			}
		}

		/// <summary>
		/// The uid of the backpack the model wears.
		/// </summary>
		public string Backpack { get; set; }
	}
}
