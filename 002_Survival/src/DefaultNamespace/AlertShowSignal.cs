using Survival.Signals;

namespace DefaultNamespace
{
    /// <summary>
    /// The alerts' signal, bound by AlertsInstaller.
    /// </summary>
    public class AlertShowSignal : Signal
    {
    }
}
