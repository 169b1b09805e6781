using System;
using UnityEngine;
using Object = System.Object;

namespace Survival.Player3d
{
	/// <summary>
	/// Connects a scene object to a Cloth through a matching Uid.
	/// </summary>
	public class ClothMarker : MonoBehaviour
	{
		public string Uid;
	}
}
