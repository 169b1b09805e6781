/*
 * Tracks which skins have been bought, queried and set by building uid and skin id.
 */
using System.Collections.Generic;
using Il2CppDummyDll;
namespace DefaultNamespace
{
    public interface ISkinBuy
    {
        bool IsBought(string buildingUid, string idSkin);

        void SetBought(string buildingUid, string idSkin);

        List<string> GetBoughtSkins(string buildingUid);
    }
}
