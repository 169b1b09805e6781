/*
 * Keeps serialized lists of islands keyed by Index, and of anchors and regions keyed by integer
 * UID, and records which are open and visited. Lookups return the first entry with a matching key.
 * Visiting goes through IVisit. An anchor counts as available only while the region named by its
 * RegionOwnerUID is open. ToString prints each key on its own line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Survival.GlobalMap.Data.Interfaces;
using Survival.Islands.Data;
using UnityEngine;

namespace Survival.GlobalMap.Data
{
	[Serializable]
	public class AvailablePlaces
	{
		[SerializeField] private List<PlaceIndex> _islands;
		[SerializeField] private List<PlaceInt> _anchors;
		[SerializeField] private List<PlaceInt> _regions;

		/// <summary>
		/// Both conditions are checked per entry, so any open entry with this Index counts, even
		/// when an earlier duplicate is closed.
		/// </summary>
		public bool IslandIsOpen(Index island) =>
			_islands.Exists(i => i.Index == island && i.IsOpen == true);

		public bool VisitIsland(Index island) => Visit(GetIsland(island));

		public bool VisitAnchor(int anchorUid, int regionsUid)
		{
			// The anchor is visited only when the region was found, yet the method returns true in
			// both cases.
			if (Visit(_regions.Find(a => a.UID == regionsUid)))
				Visit(_anchors.Find(a => a.UID == anchorUid));
			return true;
		}

		private static bool Visit(IVisit place)
		{
			// A place that was not found is skipped: nothing is visited and the result is false.
			if (place == null) return false;
			place.Visit();
			return true;
		}

		public void AddIsland(PlaceIndex island) =>
			_islands.Add(island);

		public void AddIslands(List<PlaceIndex> islands) =>
			_islands.AddRange(islands);


		public void AddAnchor(PlaceInt anchor) =>
			_anchors.Add(anchor);

		public void AddRegion(PlaceInt region) =>
			_regions.Add(region);

		public PlaceIndex GetIsland(Index island) =>
			_islands.Find(i => i.Index == island);

		public PlaceInt GetRegion(int region) =>
			_regions.Find(i => i.UID == region);

		public List<int> GetOpenRegions() =>
			GetIndexFromList(_regions.FindAll(r => r.IsOpen == true));

		public PlaceInt GetAnchor(int anchor) =>
			_anchors.Find(i => i.UID == anchor);

		public List<int> GetAvailableAnchors()
		{
			List<int> anchors = new List<int>();

			GetOpenRegions().ForEach(r =>
			{
				// Open region UIDs drive the search, so results are grouped in region order.
				// Example: region 1 open, region 2 closed, anchors 5 (owner 1) and 6 (owner 2)
				// give [5].
				anchors.AddRange(GetIndexFromList(_anchors.FindAll(a => a.RegionOwnerUID == r)));
			});

			return anchors;
		}

		public List<int> GetVisitedAnchors()
		{
			return _anchors.FindAll(a => a.IsVisit == true)
				.Select(x => x.UID).ToList();
		}

		/// <summary>
		/// Both overloads reduce a list to its keys, keeping list order.
		/// </summary>
		private static List<int> GetIndexFromList(List<PlaceInt> list) =>
			list.Select(x => x.UID).ToList();

		private static List<Index> GetIndexFromList(List<PlaceIndex> list) =>
			list.Select(x => x.Index).ToList();

		/// <summary>
		/// The island must already be listed, and only the first entry with this Index is opened.
		/// </summary>
		public void SetIslandOpen(Index island) =>
			_islands.Find(i => i.Index == island).IsOpen = true;

		public void SetRegionOpen(int region) =>
			_regions.Find(r => r.UID == region).IsOpen = true;

		public override string ToString() =>
			$"Available Places:" +
			$"\n\n\tIslands: \n{ToString(_islands)}" +
			$"\n\n\tAnchors: \n{ToString(_anchors)}" +
			$"\n\n\tRegions: \n{ToString(_regions)}";

		private static string ToString(List<PlaceInt> list)
		{
			StringBuilder result = new StringBuilder();

			list.ForEach(place => result.AppendLine($"\t{place.UID}"));

			return result.ToString();
		}

		private static string ToString(List<PlaceIndex> list)
		{
			StringBuilder result = new StringBuilder();

			list.ForEach(place => result.AppendLine($"\t{place.Index}"));

			return result.ToString();
		}
	}
}
