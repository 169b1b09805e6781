/*
 * Chooses localized abandoned-game reminder texts by the key PushNotification.Abandoned.N and
 * passes them to the local push controller with an empty title. N is drawn from 1 to PushCount,
 * and SendPushOnceDay adds a shift into prime time, the hour range set in Settings, on top of the
 * random choice.
 */
using Acme.Localization.Controllers;
using DefaultNamespace;
using UnityEngine;

namespace Push.Local
{
    public class LocalPushManager
    {
        /// <summary>
        /// Prime time is strictly between MinHour and MaxHour, so the defaults 9 and 19 admit only
        /// hours 10 through 18.
        /// </summary>
        [System.Serializable]
        public class Settings
        {
            [Header("Prime Time Settings")]
            [SerializeField] public int MaxHour = 19;
            [SerializeField] public int MinHour = 9;

            [Header("Push Setings")]
            [SerializeField] public int PushCount;
            [Header("Journey Push")]
            [SerializeField] public int JourneyPushIndex;
        }

        private readonly LocalPushController _controller;
        private readonly LocalizationManager _localizationManager;
        private readonly Settings _settings;

        public void CreatePushByIndex(int id, int pushIndex, long delay)
        {
            var text = _localizationManager.GetText($"PushNotification.Abandoned.{pushIndex}");

            _controller.SendPush(id, string.Empty, text, delay);
        }

        public void CreateRandomPush(int id, long delay)
        {
            // The integer overload excludes its upper bound, hence the + 1: a PushCount of 3
            // yields 1, 2 or 3.
            var randomPushIndex = Random.Range(1, _settings.PushCount + 1);
            CreatePushByIndex(id, randomPushIndex, delay);
        }

        public void CreateRandomPushInHour(int id, int hour)
        {
            var randomPushIndex = Random.Range(1, _settings.PushCount + 1);
            var text = _localizationManager.GetText($"PushNotification.Abandoned.{randomPushIndex}");

            _controller.SendPushInHour(id, string.Empty, text, hour);
        }

        /// <summary>
        /// One reminder a day from now, moved to the start of the next day's prime time when that
        /// moment falls outside it.
        /// </summary>
        public void SendPushOnceDay()
        {
            // At 21:30, tomorrow's 21:30 falls outside prime time, so the push moves to tomorrow
            // at 10:00, the first prime hour, a delay of 45000 seconds; at 03:00 the delay grows
            // to 31 hours.
            const long day = 24 * 60 * 60;
            var now = System.DateTime.Now;
            var at = now.AddSeconds(day);
            if (!CheckPrimeTime(day))
                at = at.Date.AddHours(_settings.MinHour + 1);
            CreateRandomPush((int)LocalPushIDs.First, (long)(at - now).TotalSeconds);
        }

        public void CancelPush(int id)
        {
            _controller.CancelPush(id);
        }

        public void CancelAllPush()
        {
            _controller.CancelAllPush();
        }

        /// <summary>
        /// Whether the push, delay seconds from now on the device's clock, lands in prime time.
        /// </summary>
        private bool CheckPrimeTime(long delay)
        {
            // Uses the device clock, not the data service clock that the station listener uses.
            var hour = System.DateTime.Now.AddSeconds(delay).Hour;
            return hour > _settings.MinHour && hour < _settings.MaxHour;
        }

        private bool CheckPrimeTimeInHour()
        {
            var currentDate = System.DateTime.Now;
            // Zeroing the minutes and seconds makes TotalHours a whole number equal to the current
            // hour.
            var date = new System.DateTime(currentDate.Year, currentDate.Month, currentDate.Day, currentDate.Hour, 0, 0);
            var hour = (int)date.TimeOfDay.TotalHours;

            return hour > _settings.MinHour && hour < _settings.MaxHour;
        }
    }
}
