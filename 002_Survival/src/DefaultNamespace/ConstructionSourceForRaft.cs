/*
 * Supplies construction prefabs by uid, loading each from Resources at the path
 * MyPath.Construction builds and logging that path first.
 */
using UnityEngine;

namespace DefaultNamespace
{
	public class ConstructionSourceForRaft : IConstructionSource
	{
		public GameObject GetConstructionPrefab(string uid)
		{
			var path = MyPath.Construction(uid);
			Debug.Log($"conctruct for raft path {path}");
			var c = MyResourcesLoader.LoadFromResources<GameObject>(path);
			return c;
		}
	}
}
