using Survival.Signals;

namespace DefaultNamespace
{
    /// <summary>
    /// Hides the alerts.
    /// </summary>
    public class AlertsHide : Signal
    {
        /// <summary>
        /// The uid of the alert to hide.
        /// </summary>
        public string Uid { get; private set; }

        public void Hide(string uid)
        {
            Uid = uid;
            Invoke();
        }
    }
}
