namespace Survival.Signals
{
    /// <summary>
    /// The building in hand was reset.
    /// </summary>
    public class ResetBuilding : Signal
    {
    }
}
