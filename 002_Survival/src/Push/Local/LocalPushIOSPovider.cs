/*
 * Every ILocalPush member here, Initialize included, has an empty body, so calls through this
 * provider schedule, repeat and cancel nothing.
 */
namespace Push.Local
{
    public class LocalPushIOSPovider : ILocalPush
    {
        public void Initialize()
        {
        }

        public void SendPush(LocalPushIDs id, string title, string message, long delay)
        {
        }

        public void SendPush(int id, string title, string message, long delay)
        {
        }

        public void SendRepeatPush(LocalPushIDs id, string title, string message, long startDelay,
            long repeatDelay)
        {
        }

        public void SendPushInHour(LocalPushIDs id, string title, string message, int hour)
        {
        }

        public void CancelPush(LocalPushIDs id)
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
