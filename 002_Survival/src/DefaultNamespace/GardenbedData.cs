/*
 * Downloadable asset that lists garden bed entries keyed by Index and searches the list on each
 * lookup.
 */
using System.Collections.Generic;
using Survival.Models;
using UnityEngine;

namespace DefaultNamespace
{
	[CreateAssetMenu(menuName = "Modules/Gardenbeds/Gardenbed data", fileName = nameof(GardenbedData))]
	public class GardenbedData : DownloadableScriptableObject
	{
		[KeyValue(Key = "Index")]
		[SerializeField] private List<GardenbedDataValue> _res;
		
		
		public GardenbedDataValue Get(int index)
		{
			// Returns null when no entry has this index.
			return _res.Find(x => x.Index == index);
		}

		public int GetMax()
		{
			// This is a count of entries, so an index up to Count - 1 only finds an entry if the
			// indices run from 0 without gaps.
			return _res.Count;
		}

		public bool HasCondition(string condition)
		{
			return _res.Find(x => x.Condition == condition) != null;
		}
	}
}
