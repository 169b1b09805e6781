namespace Survival.Signals
{
    /// <summary>
    /// Resets the station recipe with this uid.
    /// </summary>
    public class StationRecipeReset : Signal<string>
    {
    }
}
