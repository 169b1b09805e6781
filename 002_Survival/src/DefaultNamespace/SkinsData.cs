/*
 * A downloadable asset that maps each building uid to the list of its skins.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;

namespace DefaultNamespace
{
	[CreateAssetMenu(menuName = "Skins/SkillsData")]
	public class SkinsData : global::Survival.Models.DownloadableScriptableObject
	{
		[SerializeField]
		[FormerlySerializedAs("res")]
		private List<BuildingSkinsValue> _res;

		public List<SkinValue> GetSkinsForBuilding(string buildingUid)
		{
			// Takes the first entry for the building. It is null when the building has none, and
			// IsBuildingWithSkin relies on that null.
			return _res.FirstOrDefault(x => x.BuildingUid == buildingUid)?.Values;
		}

		public bool IsBuildingWithSkin(string buildingUid)
		{
			return GetSkinsForBuilding(buildingUid) != null;
		}

		/// <summary>
		/// The indexer has no guard, so it fails for a building without skins or for an index out
		/// of range.
		/// </summary>
		public SkinValue this[string buildingUid, int index] => GetSkinsForBuilding(buildingUid)[index];
	}
}
