/*
 * An edit-mode MonoBehaviour holding a radius, a center, a gizmo toggle, a point array and a
 * current index, with lookup by index, current and next point, and setters for the area's size and
 * center.
 */
using UnityEngine;

namespace Other
{
    /// <summary>
    /// ExecuteInEditMode makes callbacks such as Awake run in the editor as well as in play mode.
    /// </summary>
    [ExecuteInEditMode]
	public class Waypoints : MonoBehaviour
	{
		[SerializeField]
		private float _radius;

		[SerializeField]
		private Vector3 _center;

		[SerializeField]
		private bool _gizmos;

		private Vector3[] _points;

		private int _currentPoint;

		public Vector3 GetPoint(int index)
		{
			return default(Vector3);
		}

		public Vector3 Center
		{
			get
			{
				return default(Vector3);
			}
		}

		public int Length
		{
			get
			{
				return default(int);
			}
		}

		public float GetRadius()
		{
			return default(float);
		}

		public Vector3 GetNextPoint()
		{
			return default(Vector3);
		}

		public Vector3 GetCurrentPoint()
		{
			return default(Vector3);
		}

		private void Awake()
		{
		}

		public void SetSizeArea(float radius)
		{
		}

		public void SetCenter(Vector3 center, float radius)
		{
		}

		private void OnDrawGizmos()
		{
		}
	}
}
