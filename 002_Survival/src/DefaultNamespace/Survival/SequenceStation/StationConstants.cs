namespace DefaultNamespace.Survival.SequenceStation
{
    /// <summary>
    /// The keys of a station's entries and events.
    /// </summary>
    public static class StationConstants
    {
        public const string Level = "Level";
        public const string TimeToUpgrade = "TimeToUpgrade";
        public const string UpgradeTimer = "UpgradeTimer";
        public const string UpgradeRun = "UpgradeRun";
        public const string StationStorage = "StationStorage";
    }
}
