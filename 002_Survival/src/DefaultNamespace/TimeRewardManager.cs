/*
 * Tracks a chain of timed prizes per UTC day and stores the progress as JSON in PlayerPrefs.
 * Initialize loads the saved state, CheckNewDay resets it on a new day, and Tick saves it every
 * ten seconds. The countdown is measured in rounded Time.time seconds since GameTimePoint.
 * TakePrize mails the current prize. After the day's last prize it shows a purchase popup, whose
 * close runs the callbacks gathered through ListenOnTakePrize.
 */
using System;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Controllers;
using Acme.Localization.Controllers;
using DefaultNamespace.AdvancedShop.AdvancedShopPurchasePopup;
using DefaultNamespace.ModernShop.Mail;
using Survival.Common;
using Survival.Controllers;
using Things.Models;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    public class TimeRewardManager : IInitializable, ITickable
    {
        private readonly IDataService _dataService;
        private readonly RewardsData _rewardsData;
        private readonly MailManager _mailManager;
        private readonly WindowsController _windows;
        /// <summary>
        /// Null until Initialize runs Load. Tick checks for that before saving.
        /// </summary>
        private SaveValue _value;
        /// <summary>
        /// Starts at 0, so the first autosave happens once Time.time reaches 10.
        /// </summary>
        private float _lastSaveTime;
        private Action _onTake;

        [Serializable]
        private class SaveValue
        {
            public int CurrentPrize;
            public int TimeRemaining;
            public int GameTimePoint;
            public long StartDay;
        }
        
        private const string SAVE_KEY = "time.rewards.save";
        private const float SAVE_DELAY = 10;

        public bool IsEndTimeRewardToday()
        {
            // Example: with a table of 4, CurrentPrize 2 gives place 3, and 3 + 1 >= 4 makes this
            // the last prize.
            return GetTimePlace() + 1 >= _rewardsData.TimeTable.Count;
        }
        
        public bool IsTimeForPrize()
        {
            return GetRemainingTime() <= 0;
        }

        public int GetTimePlace()
        {
            // Table index of the prize currently on offer. After Init it is 1, so table entry 0 is
            // never offered.
            return _value.CurrentPrize + 1;
        }
        
        public void TakePrize()
        {
            // SendPrize runs before CurrentPrize is incremented, so its last-prize check applies
            // to the prize being taken.
            var prize = _rewardsData.TimeTable[GetTimePlace()];

            SendPrize(prize.Item);
            
            _value.GameTimePoint = Mathf.RoundToInt(Time.time);
            // CurrentPrize + 1 is still the index just taken, so the new countdown comes from that
            // entry's Time.
            _value.TimeRemaining = _rewardsData.TimeTable[_value.CurrentPrize + 1].Time;
            _value.CurrentPrize += 1;
            
            Save();
        }

        private void SendPrize(ItemForAdd prize)
        {
            _mailManager.AddMail(prize);
            Debug.LogError(prize.Num + prize.Uid);

            // The popup is shown only for the day's final prize; earlier prizes are only mailed.
            if (IsEndTimeRewardToday() == false) return;

            ShowSendMailWindow(prize.Uid);
        }

        private void ShowSendMailWindow(string icon)
        {
            // The close handler subscribes this callback to the sequencer's OnNotEmpty, and it
            // opens the mail panel then.
            Action onClose = () =>
            {
                _windows.Show(WindowsUids.AdvancedShopMailPanel);
            };
            
            _windows.Open<AdvancedShopPurchasePopupManager, AdvancedShopPurchasePopupValue>(new AdvancedShopPurchasePopupValue
            {
                Type = AdvancedShopPurchasePopupType.Ordinary,
                Icon = Resources.Load<Sprite>($"CraftedItems/{icon}"),
                OnClose = () =>
            {
                _windows.CanvasManager.Sequencer.OnNotEmpty += onClose;
                // Runs every callback added through ListenOnTakePrize, then clears them so each
                // one fires only once.
                _onTake?.Invoke();
                _onTake = null;
            }});
        }

        public int GetRemainingTime()
        {
            var gameTimePoint = Mathf.RoundToInt(Time.time);
            // Example: TimeRemaining 5, GameTimePoint 100 and Time.time 103.4 give 5 - (103 - 100)
            // = 2. A negative result means the prize is ready.
            var remainingTime = _value.TimeRemaining - (gameTimePoint - _value.GameTimePoint);
            return remainingTime;
        }

        private void Load()
        {
            var json = PlayerPrefs.GetString(SAVE_KEY);
            // Empty or missing saves give a fresh value with StartDay 0, which makes the next
            // CheckNewDay call Init.
            _value = string.IsNullOrEmpty(json) == false
                ? JsonUtility.FromJson<SaveValue>(json)
                : new SaveValue();
        }

        public void CheckNewDay()
        {
            var today = GetDay(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
            // A StartDay of 0 means the state was never initialized, so it is reset just like a
            // state from an earlier UTC day.
            if (_value.StartDay != 0 && GetDay(_value.StartDay) == today) return;
            
            Init();
            Save();
        }

        private long GetDay(long time)
        {
            // Converts Unix milliseconds to a day count. For example, 172800000 ms gives day 2.
            var day = Mathf.FloorToInt(time / 86400000f);
            return day;
        }

        private void Init()
        {
            var nowDate = DateTimeOffset.UtcNow;
            
            // Restarts the chain, making the first prize available five game seconds from now.
            _value = new SaveValue
            {
                CurrentPrize = 0,
                TimeRemaining = 5,
                GameTimePoint = Mathf.RoundToInt(Time.time),
                StartDay = nowDate.ToUnixTimeMilliseconds()
            };
        }

        private void Save()
        {
            var json = JsonUtility.ToJson(_value);
            PlayerPrefs.SetString(SAVE_KEY, json);
        }

        public void Initialize()
        {
            Load();
        }

        public void Tick()
        {
            if (Time.time - _lastSaveTime < SAVE_DELAY) return;
            if (_value == null) return;
            
            _lastSaveTime = Time.time;
            Save();
        }

        public void ListenOnTakePrize(Action onTake)
        {
            // Callbacks accumulate until the popup closes and clears them.
            _onTake += onTake;
        }
    }
}
