using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace
{
	/// <summary>
	/// Scene-side registry of spawned construction objects, looked up by Unity instance id.
	/// </summary>
	public class NewBuildConstructionsView : MonoBehaviour
	{
		private readonly List<GameObject> _buildings;
		
		public GameObject Create(GameObject prefab, Vector3 position, Vector3 angle)
		{
			return default(GameObject);
		}

		public void DestroyBuilding(int instanceId)
		{
		}

		/// <summary>
		/// Takes the target angle, not a delta.
		/// </summary>
		public void Rotate(int instanceId, float newAngle)
		{
		}

		public GameObject GetBuilding(int instanceId)
		{
			return default(GameObject);
		}
	}
}
