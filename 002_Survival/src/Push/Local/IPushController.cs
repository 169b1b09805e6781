/*
 * Int-keyed push contract for single, repeating (with a count) and hourly sends, and for cancels.
 * Its default method casts a LocalPushIDs id to int and forwards the delay as both start and
 * repeat delay with a count of 1. For example, Second becomes id 202.
 */
namespace Push.Local
{
    public interface IPushController
    {
        void SendPush(int id, string title, string message, long delay);

        void SendRepeatPush(int id, string title, string message, long startDelay, long repeatDelay, int repeatCount);

        void SendPushInHour(int id, string title, string message, int hour);

        void CancelPush(int id);

        void CancelAllPush();

        /// <summary>
        /// One push of a LocalPushIDs id, the delay after now.
        /// </summary>
        void SendRepeatPush(LocalPushIDs id, string title, string message, long delay) =>
            SendRepeatPush((int)id, title, message, delay, delay, 1);
    }
}
