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

        public AlertType Type { get; private set; }

        /// <summary>
        /// An alert of a type (a kill) naming what it is about.
        /// </summary>
        public void ShowMessage(string text, UnityEngine.Color color)
        {
            ShowTextInAlert(text, color == UnityEngine.Color.red ? AlertColor.Red : AlertColor.Orange, false);
        }

        public void Show(AlertType type, string text)
        {
            Type = type;
            ShowTextInAlert(text, AlertColor.Orange, false);
        }

        /// <summary>
        /// The uid AlertsHide hides the alert by, and how long it is meant to stay.
        /// </summary>
        public string Uid { get; private set; }

        public float Time { get; private set; }

        /// <summary>
        /// An alert of a type that stays for the given seconds.
        /// </summary>
        public void AddAlert(AlertType type, string text, float time)
        {
            Time = time;
            Show(type, text);
        }

        /// <summary>
        /// A red alert for the status (its uid) that turned low.
        /// </summary>
        public void Add(string uid)
        {
            Uid = uid;
            ShowTextInAlert(uid, AlertColor.Red, false);
        }
    }
}
