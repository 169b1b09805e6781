namespace Survival.Common
{
    /// <summary>
    /// Window ids the windows controller shows by name: the name of the window's manager.
    /// </summary>
    public static class WindowsUids
    {
        public const string STATION_UPGRADE = "StationUpgrade";
        public const string AdvancedShopMailPanel = "AdvancedShopMailPanelManager";

        public const string NewPopUpReward = "RewardCollectorWindowPresenter";
    }
}
