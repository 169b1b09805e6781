namespace Survival
{
    /// <summary>
    /// Whether the water the player swims in carries things along now; still water unless set.
    /// </summary>
    public static class WaterTracker
    {
        public static bool Current { get; set; }
    }
}
