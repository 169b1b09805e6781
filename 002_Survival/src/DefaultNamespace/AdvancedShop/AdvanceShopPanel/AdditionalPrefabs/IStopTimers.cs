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

        /// <summary>
        /// Ends the uid's timer at once.
        /// </summary>
        void Stop(string uid);

        /// <summary>
        /// Starts the cell's timer (of its NeedStopTimer's length) unless it runs; true when started.
        /// </summary>
        bool TryCreate(DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data.AdvancedShopCellValue cell);
    }
}
