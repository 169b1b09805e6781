namespace Push.Local
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Forwards notification taps to static handlers, and re-arms the Lightning_NotCollect reminder
    /// while its stored flag is set.
    /// </summary>
    public class PushManager
    {
        public readonly IPushController Controller;
        public static Action<string> OnFirebaseOpened;
        public static Action<int> OnLocalOpened;

        public void OnLocalPushClicked(int id)
        {
            if (SharedAware.Aware.GetBool(LocalPushIDs.Lightning_NotCollect.GetDescription()))
                Controller.SendRepeatPush(LocalPushIDs.Lightning_NotCollect, "title", "text", 300);

            // OnLocalOpened must be assigned before any tap arrives, or this call throws.
            OnLocalOpened(id);
        }

        public void OnFirebasePushClicked(string extra)
        {
            OnFirebaseOpened(extra);
        }

        /// <summary>
        /// A push of that id and text at the moment of the ticks; one a day from now; none left.
        /// </summary>
        public void CreatePush(int id, string message, long ticks) =>
            Controller.SendPush(id, string.Empty, message, (ticks - DateTime.UtcNow.Ticks) / TimeSpan.TicksPerSecond);

        public void CreatePushOnceDayAfterHour(int id) => Controller.SendPush(id, string.Empty, string.Empty, 24 * 3600);

        public void CancelAllPush() => Controller.CancelAllPush();
    }
}
