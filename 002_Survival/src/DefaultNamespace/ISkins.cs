/*
 * Reports whether a building has skins and returns its skins or their icons.
 */
using System.Collections.Generic;
using Il2CppDummyDll;
namespace DefaultNamespace
{
    public interface ISkins
    {
        bool IsBuildingWithSkin(string buildingId);

        List<string> GetSkinsIcon(string buildingId);

        List<SkinValue> GetSkins(string buildingId);
    }
}
