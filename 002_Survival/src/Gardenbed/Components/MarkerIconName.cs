using System;
using UnityEngine;

namespace Gardenbed.Components
{
	public class MarkerIconName : MonoBehaviour
	{
		public MarkerIconNameType Type
		{
			get
			{
				return default(MarkerIconNameType);
			}
		}

		public string Icon
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Set in the inspector; renaming this field drops values already saved in scenes and
		/// prefabs.
		/// </summary>
		[SerializeField]
		private MarkerIconNameType _name;
	}
}
