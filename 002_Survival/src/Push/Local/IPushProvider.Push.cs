using System;

namespace Push.Local
{
    /// <summary>
    /// The form LocalPushController sends in: one notification at a set date, and a cancel of all.
    /// </summary>
    public partial interface IPushProvider
    {
        public class Push
        {
            public readonly int Id;
            public readonly DateTime Date;
            public readonly string Title;
            public readonly string Message;

            public Push(int id, DateTime date, string title, string message)
            {
                Id = id;
                Date = date;
                Title = title;
                Message = message;
            }
        }

        /// <summary>
        /// Sent once, with the seconds left until the push's date as the start delay.
        /// </summary>
        void SendPush(Push push) =>
            SendPush(push.Id, push.Title, push.Message, (long)(push.Date - DateTime.UtcNow).TotalSeconds, 0, 1);

        void CancelAllNotifications() => CancelAllPush();
    }
}
