namespace Survival.Models
{
    /// <summary>
    /// The key of a station's level entry.
    /// </summary>
    public static class Levels
    {
        public const string CurrentLevelUid = DefaultNamespace.Survival.SequenceStation.StationConstants.Level;
    }
}
