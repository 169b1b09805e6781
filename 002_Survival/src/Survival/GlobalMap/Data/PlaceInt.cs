using Survival.GlobalMap.Data.Interfaces;

namespace Survival.GlobalMap.Data
{
	/// <summary>
	/// A place of the global map known by a number (an anchor, a region): whether it is open and
	/// whether the player has visited it. An anchor names the region it belongs to.
	/// </summary>
	[System.Serializable]
	public class PlaceInt : IPlace
	{
		public int UID;
		public int RegionOwnerUID;
		public bool IsOpen;
		public bool IsVisit;

		public bool Open => IsOpen;

		public void Unlock()
		{
			IsOpen = true;
		}

		public bool Visit()
		{
			IsVisit = true;
			return true;
		}
	}
}
