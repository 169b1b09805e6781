using DefaultNamespace.Data.ForAlertJson;

namespace DefaultNamespace
{
    /// <summary>
    /// Hands the HUD the alerts' data by the kind of alert, from the alerts' settings AlertsInstaller holds.
    /// </summary>
    public static class UiDataRequestor
    {
        public enum AlertTypes
        {
            FingerPrint
        }

        public static AlertData Data { get; set; }

        /// <summary>
        /// The alert kept under the kind's name, or null when the settings hold none.
        /// </summary>
        public static AlertValue GetDataByAlertTypes(AlertTypes type) => Data == null ? null : Data.Get(type.ToString());
    }
}
