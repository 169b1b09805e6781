using System.Collections.Generic;

namespace DefaultNamespace
{
	public class SkinsBuyManager : ISkinBuy
	{
		private readonly SkinsBuyDataSaver _saver;

		private readonly List<string> _boughtList;

		public bool IsBought(string buildingUid, string idSkin)
		{
			return false;
		}

		public void SetBought(string buildingUid, string idSkin)
		{
		}

		public List<string> GetBoughtSkins(string buildingUid)
		{
			return null;
		}

		/// <summary>
		/// Bought looks are kept as one flat list of strings, so this combined id must be unique
		/// per building and look pair.
		/// </summary>
		private string GetGeneralId(string buildingUid, string idSkin)
		{
			return null;
		}
	}
}
