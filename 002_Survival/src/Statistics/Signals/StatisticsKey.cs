namespace Statistics.Signals
{
    /// <summary>
    /// Statistics keys the game reacts to by name.
    /// </summary>
    public static class StatisticsKey
    {
        public const string StartBattleLittleVirus = "start.battle.little.virus";
    }
}
