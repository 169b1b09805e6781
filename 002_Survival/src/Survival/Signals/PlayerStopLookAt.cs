namespace Survival.Signals
{
    /// <summary>
    /// Ends a look-at started by PlayerLookAt.
    /// </summary>
    public class PlayerStopLookAt : Signal
    {
    }
}
