using Survival.Signals;

namespace DefaultNamespace
{
    /// <summary>
    /// Shows the alerts.
    /// </summary>
    public class AlertsShow : Signal
    {
        /// <summary>
        /// The last alert asked for: its text, colour and whether it stays until hidden.
        /// </summary>
        public string Text { get; private set; }

        public AlertColor Color { get; private set; }

        public bool IsPermanent { get; private set; }

        public void ShowTextInAlert(string text, AlertColor color, bool isPermanent)
        {
            Text = text;
            Color = color;
            IsPermanent = isPermanent;
            Invoke();
        }
    }
}
