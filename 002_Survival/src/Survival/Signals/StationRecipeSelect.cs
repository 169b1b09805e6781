namespace Survival.Signals
{
    /// <summary>
    /// The recipe selected at a station.
    /// </summary>
    public class StationRecipeSelect
    {
    }
}
