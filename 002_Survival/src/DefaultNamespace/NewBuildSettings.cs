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
	}
}
