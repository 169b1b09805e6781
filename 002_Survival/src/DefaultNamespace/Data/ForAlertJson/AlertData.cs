using UnityEngine;

namespace DefaultNamespace.Data.ForAlertJson
{
    /// <summary>
    /// The alerts' settings asset, bound by AlertsInstaller when it is set.
    /// </summary>
    [CreateAssetMenu(menuName = "Settings/Alerts/Alert data", fileName = nameof(AlertData))]
    public class AlertData : ScriptableObject
    {
        public System.Collections.Generic.List<AlertValue> Alerts = new System.Collections.Generic.List<AlertValue>();

        public AlertValue Get(string uid) => Alerts.Find(x => x.Uid == uid);
    }
}
