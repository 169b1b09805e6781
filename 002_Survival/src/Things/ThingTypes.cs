namespace Things
{
    /// <summary>
    /// Uids of the stations the alerts send the player to.
    /// </summary>
    public static class ThingTypes
    {
        public const string NetMine = "net_mine";
        public const string CollectorRainWater = "collector_rain_water";
    }
}
