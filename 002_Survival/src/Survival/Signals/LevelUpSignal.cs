namespace Survival.Signals
{
    /// <summary>
    /// The player reached a new level; carries the level.
    /// </summary>
    public class LevelUpSignal : Signal<int>
    {
    }
}
