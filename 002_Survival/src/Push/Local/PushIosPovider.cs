/*
 * Every method here, Initialize included, has an empty body, so nothing is sent or cancelled.
 */
namespace Push.Local
{
    public class PushIosPovider:IPushProvider
    {
        public void Initialize()
        {
            
        }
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
