using UnityEngine;

namespace DefaultNamespace
{
	public partial class NewBuildSettings
	{
		/// <summary>
		/// Layers of the pieces a preview must not overlap.
		/// </summary>
		public LayerMask ExpectLayers;

		public LayerMask ExpectLayersFoundation;

		public LayerMask ExpectLayersWall;

		public LayerMask ExpectLayersLadder;

		public LayerMask ExpectLayersFloor;

		public LayerMask ExpectLayersGround;

		public LayerMask ExpectLayersCollide;

		/// <summary>
		/// The shift, in grid cells, from a piece to where the piece above it stands.
		/// </summary>
		public Vector3 PosShift;
	}
}
