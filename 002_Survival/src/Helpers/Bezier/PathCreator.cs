using UnityEngine;

namespace Helpers.Bezier
{
	/// <summary>
	/// Paints something along its path's control points, and clears it away.
	/// </summary>
	public abstract class PathCreator : MonoBehaviour
	{
		[SerializeField]
		protected BezierPath _path;

		public abstract void Paint();

		public abstract void Clear();
	}

	/// <summary>
	/// A path's object: how far apart its points are laid and how finely, in its own space.
	/// </summary>
	public class BezierPath : MonoBehaviour
	{
		public float Spacing;
		public float Resolution;

		/// <summary>
		/// The world point of a point in the path's own space.
		/// </summary>
		public Vector3 TranformTo(Vector3 local) => transform.TransformPoint(local);
	}
}
