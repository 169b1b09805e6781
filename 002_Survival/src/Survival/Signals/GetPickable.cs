namespace Survival.Signals
{
    /// <summary>
    /// A pickable was taken.
    /// </summary>
    public class GetPickable : Signal
    {
    }
}
