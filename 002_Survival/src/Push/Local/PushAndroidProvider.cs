namespace Push.Local
{
    using Extentons.Bridge;

    /// <summary>
    /// Android IPushProvider that holds a listener and a native bridge; its methods currently do
    /// nothing.
    /// </summary>
    public class PushAndroidProvider:IPushProvider
    {
        private readonly LocalPushListener _listener;
        private readonly INativeBridge _bridge;

        public void SendPush(int id, string title, string message, long startDelay, long repeatDelay, int repeatCount)
        {
        }

        public void CancelPush(int id)
        {
        }

        public void CancelAllPush()
        {
        }
    }
}
