using System;
using System.Collections.Generic;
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

		public MarkerIconName()
		{
		}

		/// <summary>
		/// A scene object's marker read against the bed objects: its name, when a bed object names it, and
		/// its category (its group's, else its own).
		/// </summary>
		public MarkerIconName(Markers.Objects.ObjectMarker marker, List<DefaultNamespace.GardenbedGroup> groups,
			List<DefaultNamespace.GardenbedObject> objects)
		{
			MarkerName = objects.Exists(x => x.MarkerName.Contains(marker.MarkerName)) ? marker.MarkerName : null;
			Category = groups.Find(x => x.MarkerNames.Contains(marker.MarkerName))?.Category ?? marker.Category;
		}

		public string MarkerName { get; }

		public string Category { get; }
	}
}
