using UnityEngine;

namespace ModernShop.LootBox
{
    /// <summary>
    /// The box data kept for a product, and the flags that show a bundle's boxes.
    /// </summary>
    public static class LootBoxHelper
    {
        public static LootboxBuyData GetData(string iapUid)
        {
            var json = PlayerPrefs.GetString("lootbox.data." + iapUid);
            return string.IsNullOrEmpty(json) ? null : JsonUtility.FromJson<LootboxBuyData>(json);
        }

        public static bool IsFlagActiveFromBundlePlayerPrefs(string bundle) => PlayerPrefs.GetInt("lootbox.bundle.flag." + bundle) == 1;
    }
}
