namespace Statistics.Signals
{
    /// <summary>
    /// The kinds of statistics counted by uid.
    /// </summary>
    public enum StatisticsType
    {
        Captured,
        ButtonClick,
        Classic,
        StationUpgradeCount,
        StationUpgradeCurrent,
        CraftingSpinCount
    }
}
