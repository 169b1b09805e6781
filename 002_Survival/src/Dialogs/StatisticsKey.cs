namespace Dialogs
{
    /// <summary>
    /// The statistics events the dialogs start at.
    /// </summary>
    public static class StatisticsKey
    {
        /// <summary>
        /// The first fight with the little virus: its dialog waits until the fight is over.
        /// </summary>
        public const string StartBattleLittleVirus = "start_battle_little_virus";
    }
}
