/*
 * Partial provider contract: one send taking a start delay, a repeat delay and a repeat count,
 * plus cancels.
 */
namespace Push.Local
{
    public partial interface IPushProvider
    {
        void SendPush(int id, string title, string message, long startDelay, long repeatDelay, int repeatCount);

        void CancelPush(int id);

        void CancelAllPush();
    }
}
