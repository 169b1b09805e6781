namespace ModernShop.LootBox
{
    /// <summary>
    /// Names the box windows use: the place they are bought in, their texts' keys and the things they name.
    /// </summary>
    public static class ManagerPlaces
    {
        public const string Market = "Market";
    }

    public static class LocalizationKeys
    {
        public const string RESULT_TITLE = "LootBoxes.Result.Title";
        public const string LOOTBOX_1_WAS_BOUGHT = "LootBoxes.Bought";
    }

    public static class CollectableItemsNames
    {
        public const string CASH = "cash";
        public const string DUBLON = "dublon";
        public const string IMPULSE = "impulse";
    }

    public static class ItemNames
    {
        public const string COINS = "dublon";
    }

    /// <summary>
    /// The key the tutorial's end is saved under.
    /// </summary>
    public static class FbConst
    {
        public const string Tutorial = "tutorial.finish";
    }

    public static class NeedBuyItemName
    {
        public static class ItemName
        {
            public const string HOLE = "hole";
        }
    }
}
