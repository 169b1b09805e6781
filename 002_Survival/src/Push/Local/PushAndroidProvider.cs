namespace Push.Local
{
    using Extentons.Bridge;

    /// <summary>
    /// Android IPushProvider: pushes go to the device's notification service through the native
    /// bridge.
    /// </summary>
    public class PushAndroidProvider:IPushProvider
    {
        private readonly LocalPushListener _listener;
        private readonly INativeBridge _bridge;

        /// <summary>
        /// The device's notification service schedules the push (and its repeats).
        /// </summary>
        public void SendPush(int id, string title, string message, long startDelay, long repeatDelay, int repeatCount)
        {
            _bridge.CallStatic<string>("LocalPush_SendPush", id, title, message, startDelay, repeatDelay, repeatCount);
        }

        public void CancelPush(int id)
        {
            _bridge.CallStatic<string>("LocalPush_CancelPush", id);
        }

        public void CancelAllPush()
        {
            _bridge.CallStatic<string>("LocalPush_CancelAllPush");
        }
    }
}
