using System;
using Things.Enums;
using UnityEngine;

namespace Survival.Player3d
{
	/// <summary>
	/// DisableBodyParts lists parts hidden while this cloth is worn; an empty array hides nothing.
	/// </summary>
	[Serializable]
	public class Cloth
	{
		public string Uid;
		public ThingClass Type;
		public TypeBodyParts[] DisableBodyParts;

		/// <summary>
		/// The object a bot shows while wearing this cloth.
		/// </summary>
		public GameObject Prefab;

		public string UID => Uid;
	}
}
