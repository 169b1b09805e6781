/*
 * Instantiates construction prefabs as children of this object and keeps them in a list, so other
 * code can find, turn and destroy them by Unity instance id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace
{
	public class NewBuildConstructionsView : MonoBehaviour
	{
		private readonly List<GameObject> _buildings = new List<GameObject>();
		
		public GameObject Create(GameObject prefab, Vector3 position, Vector3 angle)
		{
			var building = Instantiate(prefab, position, Quaternion.Euler(angle), transform);
			_buildings.Add(building);
			return building;
		}

		public void DestroyBuilding(int instanceId)
		{
			var building = GetBuilding(instanceId);
			if (building == null)
				return;
			_buildings.Remove(building);
			Destroy(building);
		}

		public void Rotate(int instanceId, float newAngle)
		{
			var building = GetBuilding(instanceId);
			if (building != null)
				building.transform.eulerAngles = new Vector3(building.transform.eulerAngles.x, newAngle, building.transform.eulerAngles.z);
		}

		public GameObject GetBuilding(int instanceId)
		{
			// A linear search that skips entries whose objects were destroyed elsewhere, because
			// those compare equal to null; an unknown id returns null.
			return _buildings.Find(x => x != null && x.GetInstanceID() == instanceId);
		}
	}
}
