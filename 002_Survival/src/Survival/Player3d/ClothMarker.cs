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

		/// <summary>
		/// The player's model reads a marker as one cloth's object: the cloth it shows (its uid), the
		/// kind of thing it is worn as, the body part under it, and the fire some cloths burn with.
		/// </summary>
		public string ClothId => Uid;
		public ThingClass ClothType;
		public TypeBodyParts TypeBodyParts;
		public ParticleSystem Fire;
		public float FireSpeed = 1f;
		public string Name => name;
		public GameObject Marker;

		/// <summary>
		/// The worn item changed: the marker shows only while its cloth is the one worn.
		/// </summary>
		public void Changed(Things.Models.Item before, Things.Models.Item after) =>
			Marker.SetActive(after != null && string.Equals(after.Uid.Value, ClothId, StringComparison.OrdinalIgnoreCase));
	}
}
