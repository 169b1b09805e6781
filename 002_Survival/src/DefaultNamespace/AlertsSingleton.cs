/*
 * Builds a broken-thing message, so "axe" gives "Your axe is broken.", and shows it as an orange
 * alert through AlertsShow.
 */
using DefaultNamespace.Data.ForAlertJson;
using UnityEngine;

namespace DefaultNamespace
{
    public class AlertsSingleton
    {
        public static AlertsSingleton Instance;
        private readonly AlertsShow _alertsShow;

        public void ShowBrokenThingAlert(string thing)
        {
            _alertsShow.ShowTextInAlert(
                $"Your {thing} is broken.",
                AlertColor.Orange,
                false);
        }
    }
}
