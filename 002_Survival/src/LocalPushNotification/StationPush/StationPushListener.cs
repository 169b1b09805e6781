/*
 * Rebuilds the game's local notifications whenever the app is paused or quits: all scheduled
 * pushes are cancelled, then new ones are set from the current state. Station pushes fire when
 * running recipes finish, and an upgrade push goes to the push manager's once-a-day scheduler. A
 * free-coins push fires a day after the saved time when the saved coin amount is zero. Each kind
 * uses its own id or id range.
 */
using Acme.Localization.Controllers;
using DefaultNamespace;
using Newtonsoft.Json;
using Push.Local;
using Spreadsheets.Time;
using Survival;
using Survival.Controllers;
using Survival.Models;
using Survival.Scales.Interfaces;
using Survival.Windows.Panels;
using UnityEngine;
using Zenject;

namespace LocalPushNotification.StationPush
{
    public class StationPushListener : MonoBehaviour
    {
        public class StationWithTime
        {
            public string StationName;
            public long Time;
            public string Receipt;
        }

        /// <summary>
        /// Station pushes take ids 100 through 104, one per station, so they stay apart from the
        /// single ids of the other kinds.
        /// </summary>
        private const int STATION_PUSH_ID = 100;
        private const int STUDY_PUSH_ID = 110;
        private const int FREE_COINS_PUSH_ID = 114;
        private const int STATION_UPGRADE_PUSH_ID = 120;
        private const int BACK_PUSH_ID = 200;
        private const int GATCH_BOX_PUSH_ID = 250;
        private const int PUSH_COUNT = 5;
        private const int PUSH_REPEAT_COUNT = 2;

        [Inject] private StationManager _stationManager;
        [Inject] private CraftStudiedInfoManager _craftStudied;
        [Inject] private PushManager _pushController;
        [Inject] private LocalizationManager _localization;
        [Inject] private AdvertiseShow _advertiseShow;
        [Inject] private Acme.Cloud.DataService.Interfaces.IDataService _dataService;
        [Inject] private ICharacteristicManager _characteristicsManager;

        /// <summary>
        /// Only the move to the background schedules pushes; resuming does nothing here.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
                OnPause();
        }

        private void OnApplicationQuit()
        {
            OnPause();
        }

        private void OnPause()
        {
            // Cancelling first drops pushes set on an earlier pause, which may no longer match the
            // game state.
            _pushController.CancelAllPush();
            CreatePushes();
        }

        private void CreatePushes()
        {
            CreateStationsPush();
            CreateUpgradeStationsPush();
            CreateStudyPush();
            CreateFreeCoinsPush();
            CreateBackPushes();
            CreateGatchBoxPush();
        }
        
        private void CreateUpgradeStationsPush()
        {
            _pushController.CreatePushOnceDayAfterHour(STATION_UPGRADE_PUSH_ID);
        }

        private void CreateStationsPush()
        {
            // A push for each station at work (at most PUSH_COUNT), when what it makes is done.
            var id = STATION_PUSH_ID;
            foreach (var station in _stationManager.Stations)
            {
                // An inactive recipe skips its station without using an id; for example, stations
                // idle, busy, busy get ids 100 and 101. Once id 105 is reached, every remaining
                // station is skipped.
                if (!station.Manufacture.RecipeIsActual() || id == STATION_PUSH_ID + PUSH_COUNT)
                    continue;
                // The remaining seconds are added to the data service clock, not the device clock,
                // before conversion to ticks.
                var time = _dataService.TimeProvider.GetCurrentTime().AddSeconds(station.GetRemainingTimeInSeconds(0));
                _pushController.CreatePush(id++, _localization.GetText("PushNotification.Station"), CalendarHelpers.GetTicks(time));
            }
        }

        private void CreateStudyPush()
        {

        }

        private void CreateFreeCoinsPush()
        {
            var savedTime = MasterProgress.GetData().GetString(FreeCoinProgress.KEY_PROGRESS_FREE_COINS);
            var time = JsonConvert.DeserializeObject<FreeCoinProgress.FreeCoinLocalProgress>(savedTime);
        
            // A null result, or any unspent amount (Money not 0), means no free-coins push.
            if (time == null || time.Money != 0) 
                return;

            // A tick value of zero for the moment a day after saving also stops the push.
            if (CalendarHelpers.GetTicks(time.SaveTime.AddDays(1)) == 0)
                return;
            
            var text = new[]
            {
                "PushNotification.FreeCoins.1",
                "PushNotification.FreeCoins.2",
                "PushNotification.FreeCoins.3"
            };

            // The integer overload excludes the upper bound, so the index is 0, 1 or 2.
            var randomIndex = Random.Range(0, text.Length);
            var message = _localization.GetText(text[randomIndex]);

            _pushController.CreatePush(FREE_COINS_PUSH_ID, message,
                CalendarHelpers.GetTicks(time.SaveTime.AddDays(1)));
        }

        private void CreateBackPushes()
        {

        }

        private void CreateGatchBoxPush()
        {

        }

        private long GetTime(int day, float hour)
        {
            var nowTime = _dataService.TimeProvider.GetCurrentTime();

            // The fractional hour is read as minutes in base ten: 9.30 gives 0.30 * 100 = 30, so
            // the result is 09:30 on the given day of the current month.
            var result = new System.DateTime(nowTime.Year, nowTime.Month, day,
                (int)hour, (int)(hour % 1 * 100), 0);

            return CalendarHelpers.GetTicks(result);
        }
    }
}
