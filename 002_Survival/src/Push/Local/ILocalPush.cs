/*
 * Contract for scheduling local pushes (one-off, repeating or at an hour) and for cancelling one
 * or all of them.
 */
namespace Push.Local
{
    public interface ILocalPush
    {
        /// <summary>
        /// Single sends and cancels accept either a LocalPushIDs value or a plain int. Repeat and
        /// hourly sends accept LocalPushIDs only.
        /// </summary>
        void SendPush(LocalPushIDs id, string title, string message, long delay);

        void SendPush(int id, string title, string message, long delay);

        void SendRepeatPush(LocalPushIDs id, string title, string message, long startDelay, long repeatDelay);

        void SendPushInHour(LocalPushIDs id, string title, string message, int hour);

        void CancelPush(LocalPushIDs id);

        void CancelPush(int id);

        void CancelAllPush();
    }
}
