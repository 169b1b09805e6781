/*
 * Keeps the bought skins in memory as "building/skin" ids. They are loaded once on injection, and
 * the whole list is saved after each new purchase.
 */
using System.Collections.Generic;
using System.Linq;

namespace DefaultNamespace
{
	public class SkinsBuyManager : ISkinBuy
	{
		private readonly SkinsBuyDataSaver _saver;

		private readonly List<string> _boughtList;

		[Zenject.Inject]
		private void Load()
		{
			_boughtList.AddRange(_saver.Load());
		}

		public bool IsBought(string buildingUid, string idSkin)
		{
			return _boughtList.Contains(GetGeneralId(buildingUid, idSkin));
		}

		public void SetBought(string buildingUid, string idSkin)
		{
			// Buying a skin already owned adds nothing and skips the save.
			if (IsBought(buildingUid, idSkin))
				return;
			_boughtList.Add(GetGeneralId(buildingUid, idSkin));
			_saver.Save(_boughtList);
		}

		public List<string> GetBoughtSkins(string buildingUid)
		{
			var prefix = GetGeneralId(buildingUid, "");
			// With the prefix "house/", the id "house/red" yields "red".
			return _boughtList.Where(x => x.StartsWith(prefix)).Select(x => x.Substring(prefix.Length)).ToList();
		}

		private string GetGeneralId(string buildingUid, string idSkin)
		{
			return buildingUid + "/" + idSkin;
		}
	}
}
