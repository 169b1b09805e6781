/*
 * Converts push requests into dated alerts for a push provider, turning delays into dates through
 * a time provider, and forwards cancellations unchanged.
 */
using System;
using Spreadsheets.Time;
using UnityEngine;

namespace Push.Local
{
    public class LocalPushController : IPushController
    {
        private readonly IPushProvider _provider;
        private readonly BaseTimeProvider _timeProvider;

        public void SendPush(int id, string title, string message, long delay)
        {
            var alert = new IPushProvider.Push(id, _timeProvider.ToDate(delay), title, message);

            _provider.SendPush(alert);
        }

        /// <summary>
        /// Sends repeatCount alerts that all share one id, at startDelay plus multiples of
        /// repeatDelay; for example, start 60, repeat 3600 and count 3 give 60, 3660 and 7260. A
        /// count of zero or less sends none.
        /// </summary>
        public void SendRepeatPush(int id, string title, string message, long startDelay, long repeatDelay, int repeatCount)
        {
            for (int i = 0; i < repeatCount; i++)
            {
                var pushDate = _timeProvider.ToDate(startDelay + repeatDelay * i);
                var alert = new IPushProvider.Push(id, pushDate, title, message);

                _provider.SendPush(alert);
            }
        }

        public void SendPushInHour(int id, string title, string message, int hour)
        {
            var currentTime = _timeProvider.GetCurrentTime();
            // Only the minute and second come from this tick info; the year, month and day come
            // from currentTime, and the hour comes from the argument.
            var info = CalendarHelpers.GetInfoToTime(_timeProvider.GetTicks(currentTime));

            // When the current minute is 59 the time rounds to the next full hour; hour 23 then
            // rolls over to midnight of the next day.
            var pushDate = info.Minute == 59 ? new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, hour, 0, 0).AddHours(1) : new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, hour, info.Minute, info.Second);

            var alert = new IPushProvider.Push(id, pushDate, title, message);

            _provider.SendPush(alert);
        }

        public void CancelPush(int id)
        {
            _provider.CancelPush(id);
        }
        
        public void CancelAllPush()
        {
            _provider.CancelAllNotifications();
        }
    }
}
