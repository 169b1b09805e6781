/*
 * Loads an asset of type T by path through Resources.Load.
 */
using UnityEngine;

namespace DefaultNamespace
{
	public static class MyResourcesLoader
	{
		public static T LoadFromResources<T>(string path) where T : Object => Resources.Load<T>(path);
	}
}
