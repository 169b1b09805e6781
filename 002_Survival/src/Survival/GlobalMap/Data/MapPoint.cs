using UnityEngine;

namespace Survival.GlobalMap.Data
{
	/// <summary>
	/// A point of the global map: its cell (X, Y) and the number of the island or anchor there.
	/// Number -1 marks an unset point.
	/// </summary>
	public struct MapPoint
	{
		public static readonly MapPoint DefaultPoint = new MapPoint(name: "Default Point");

		public int X;
		public int Y;
		public int Number;
		public string Name;

		public MapPoint(int x = 0, int y = 0, string name = null)
		{
			X = x;
			Y = y;
			Number = -1;
			Name = name;
		}

		public Vector2Int Position => new Vector2Int(X, Y);

		/// <summary>
		/// Two points are the same when they stand on the same cell.
		/// </summary>
		public static bool operator ==(MapPoint a, MapPoint b) => a.X == b.X && a.Y == b.Y;

		public static bool operator !=(MapPoint a, MapPoint b) => !(a == b);

		public override bool Equals(object obj) => obj is MapPoint other && this == other;

		public override int GetHashCode() => X * 397 ^ Y;

		/// <summary>
		/// No island or anchor stands at the point.
		/// </summary>
		public bool IsSea() => Number == -1;
	}
}
