using Survival.GlobalMap.Data.Interfaces;
using Survival.Islands.Data;

namespace Survival.GlobalMap.Data
{
	/// <summary>
	/// An island of the global map: whether it is open and whether the player has visited it.
	/// </summary>
	[System.Serializable]
	public class PlaceIndex : IPlace
	{
		public Index Index;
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
