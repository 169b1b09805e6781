namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs
{
    public interface IStopTimers
    {
        /// <summary>
        /// Timers are keyed by uid; IsStart tells whether Start has already run for that uid.
        /// </summary>
        void Start(string uid);
        long GetCurrentTime(string uid);
        bool IsStart(string uid);
    }
}
