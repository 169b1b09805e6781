using System;
using System.Collections.Generic;
using Things.Enums;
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

		/// <summary>
		/// A bot's slots under this marker, each holding the objects of one cloth type.
		/// </summary>
		public List<Slot> marker;

		[Serializable]
		public class Slot
		{
			public ThingClass clothType;
			public Transform root;
		}
	}
}
