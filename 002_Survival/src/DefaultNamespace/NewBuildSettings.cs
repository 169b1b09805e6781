using System;
using System.Collections.Generic;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace
{
	/// <summary>
	/// Designer asset; one instance feeds both building and replacing.
	/// </summary>
	[CreateAssetMenu(fileName = "NewBuildingSettings", menuName = "Building/New Building Settings")]
	public partial class NewBuildSettings : ScriptableObject
	{
		/// <summary>
		/// Allowed rotation steps per construction type; GetAngles reads from this list.
		/// </summary>
		[SerializeField]
		private List<ConstructionsAngles> _angles;
		
		public float Height;
		
		/// <summary>
		/// Cell size used to snap positions to the grid.
		/// </summary>
		public float Grid;
		
		/// <summary>
		/// Number of hits a building takes before it is destroyed.
		/// </summary>
		public int HitsForDestroy;
		
		public int MaxDistanceForBuild;
		
		public int MaxFloor;
		
		public float ShiftFromCenterForWall;
		
		public string LayerForFloor;
		
		public string LayerForWall;
		
		public string LayerForStation;
		
		public Material RightMaterial;
		
		public Material WrongMaterial;
		
		public int MaxX;
		
		public int MaxZ;
		
		/// <summary>
		/// Buildings listed here cannot be destroyed.
		/// </summary>
		public string[] NoDestroyBuilding;
		
		public List<NewConstructionTypes> FloorGroup;
		
		public List<NewConstructionTypes> OrdinaryGroup;
		
		public List<NewConstructionTypes> WallGroup;

		public List<float> GetAngles(NewConstructionTypes type)
		{
			return _angles?.Find(x => x.Type == type)?.Angles ?? new List<float>();
		}

		/// <summary>
		/// Tells whether a position lies on the lowest floor, using Height.
		/// </summary>
		public bool IsGroundFloor(Vector3 position)
		{
			return position.y < Height;
		}

		[Serializable]
		private class ConstructionsAngles
		{
			public NewConstructionTypes Type;
			
			public List<float> Angles;
		}

		/// <summary>
		/// How near a shark must be to a water construction to go for it.
		/// </summary>
		public float DistanceForTargeting;

		/// <summary>
		/// The uid the preview switches to in construction mode, the prefabs of ordinary buildings
		/// and the extra (raised) pieces they may carry.
		/// </summary>
		public string ConstructionModeUid;
		public NewConstructionsValue[] OrdinaryPrefabs;
		public NewConstructionsValue[] ExtraPrefabs;

		/// <summary>
		/// The turn of a building at the player's side: PlayerSideRotate as set, PlayerSideRotateValue
		/// as it is now (half a turn more while the player is turned round).
		/// </summary>
		public float PlayerSideRotate;
		public float PlayerSideRotateValue { get; private set; }

		/// <summary>
		/// The current build: whether it is ordinary, who builds it (ordinary or sandbox), the
		/// prefab set loaded by key, and whether the prefab of a special building was applied.
		/// </summary>
		public bool IsOrdinary { get; private set; }
		public string Builder { get; private set; }
		public string Language { get; private set; }
		public bool IsPrefabApplied { get; private set; }

		[NonSerialized]
		private CelestialPrefabs _celestialPrefab;

		public CelestialPrefabs CelestialPrefab => _celestialPrefab ??= new CelestialPrefabs(this);

		public void SetIsOrdinary(bool isOrdinary) => IsOrdinary = isOrdinary;

		public void SetBuilder(string builder) => Builder = builder;

		public void LoadLanguage(string key) => Language = key;

		public void RotatePlayerSide(bool isPlayerRotated) => PlayerSideRotateValue = PlayerSideRotate + (isPlayerRotated ? 180 : 0);

		public void ToDefaultPlayerSideRotate() => PlayerSideRotateValue = PlayerSideRotate;

		public void ApplyPrefab(DefaultNamespace.NewBuildInstaller.BuildNow buildNow) => IsPrefabApplied = true;

		/// <summary>
		/// Forgets the special prefabs of the last build: the raised pieces and the applied prefab.
		/// </summary>
		public void DisableSomePrefabs()
		{
			_celestialPrefab = null;
			IsPrefabApplied = false;
		}

		/// <summary>
		/// The slots of ExtraPrefabs asked for as raised pieces, each let go when its piece is built.
		/// </summary>
		public class CelestialPrefabs
		{
			private readonly NewBuildSettings _settings;
			public readonly List<int> Slots = new List<int>();

			public CelestialPrefabs(NewBuildSettings settings)
			{
				_settings = settings;
			}

			public void AddOrInsert(int slot)
			{
				if (!Slots.Contains(slot)) Slots.Add(slot);
			}

			public void Remove(string uid)
			{
				Slots.RemoveAll(x => x < _settings.ExtraPrefabs.Length && _settings.ExtraPrefabs[x].Uid == uid);
			}
		}
	}
}
