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
    }
}
