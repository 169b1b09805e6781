/*
 * A component that tags an object with a serialized Name, apart from the object's own name.
 */
using System;
using UnityEngine;
using Object = System.Object;

namespace Survival.Player3d
{
	public class RootMarker : MonoBehaviour
	{
		public string Name;
	}
}
