namespace Save
{
    /// <summary>
    /// Keys the save game clears on a respawn.
    /// </summary>
    public static class BackpackSaveKeys
    {
        public const string BACKPACK_SPACE_SAVE_KEY = "backpack.space";
    }

    public static class ContainersSaveKeys
    {
        /// <summary>
        /// The player's record (PlayerManager.SAVE_KEY), which the player's containers are loaded from as the world starts.
        /// </summary>
        public const string CONTAINERS = "player";
    }

    /// <summary>
    /// The items asset's keys: where the start data and saved items are kept, and the trinity parts.
    /// </summary>
    public static class ItemsAsset
    {
        public static class LocalStorageKeys
        {
            public const string START_INGRIDIENTS = "start.ingridients";
            public const string SAVED_ITEMS = "savedItems";
        }

        public static class ItemTrinity
        {
            public const string ALUMINIUM_ROD = "aluminium_rod";
            public const string CHIP = "chip";
            public const string LEVER = "lever";
        }
    }
}
