using Survival.Signals;

namespace DefaultNamespace
{
    /// <summary>
    /// Hides the alerts.
    /// </summary>
    public class AlertsHide : Signal
    {
    }
}
