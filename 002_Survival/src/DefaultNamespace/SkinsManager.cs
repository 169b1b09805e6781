/*
 * Answers skin questions for a building by reading the list that SkinsData returns for each
 * building id.
 */
using System.Collections.Generic;
using System.Linq;

namespace DefaultNamespace
{
    public class SkinsManager : ISkins
    {
        readonly SkinsData _data;
        
        public bool IsBuildingWithSkin(string buildingId)
        {
            return _data.GetSkinsForBuilding(buildingId) != null;
        }

        public List<string> GetSkinsIcon(string buildingId)
        {
            // When GetSkinsForBuilding returns null, Select throws ArgumentNullException;
            // IsBuildingWithSkin reports that case.
            return _data.GetSkinsForBuilding(buildingId).Select(skin => skin.Icon).ToList();
        }

        public List<SkinValue> GetSkins(string buildingId)
        {
            return _data.GetSkinsForBuilding(buildingId);
        }
    }
}
