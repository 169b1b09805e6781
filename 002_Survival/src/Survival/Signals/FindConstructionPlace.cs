namespace Survival.Signals
{
    /// <summary>
    /// Starts the search of a place for a construction.
    /// </summary>
    public class FindConstructionPlace : Signal
    {
    }
}
