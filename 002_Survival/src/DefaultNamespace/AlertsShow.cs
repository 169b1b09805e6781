using Survival.Signals;

namespace DefaultNamespace
{
    /// <summary>
    /// Shows the alerts.
    /// </summary>
    public class AlertsShow : Signal
    {
    }
}
