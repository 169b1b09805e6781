namespace Things
{
    /// <summary>
    /// Uids of the stations the alerts send the player to.
    /// </summary>
    public static class ThingTypes
    {
        public const string NetMine = "net_mine";
        public const string CollectorRainWater = "collector_rain_water";

        /// <summary>
        /// The kinds of things the inventory puts in their places (an armour with pockets is an overall).
        /// </summary>
        public const Enums.ThingClass ARMOR_CONTAINER = Enums.ThingClass.Overall, CLOTHES = Enums.ThingClass.Clothes,
            BACKPACK = Enums.ThingClass.Backpack, TOOLS = Enums.ThingClass.Tools;
    }
}
