/*
 * Offers the rate-us window on each level up, limited by a counter stored in PlayerPrefs. When
 * RateUsShow raises onRate, or the OnClose of WhenAll<RateUsWindowManager>() fires, OnRate asks
 * RateUsShow to show its rate window. Listen runs on Initialize and Unlisten on LateDispose.
 */
using UnityEngine;
using Acme.Cloud.DataService.Interfaces;
using Survival.Controllers;
using Zenject;
using Acme.Gui.Controllers;

namespace RateUs
{
    public class RateUsController : IInitializable, ILateDisposable
    {
        const string SHOW_COUNT_KEY = "RateUs.Show.Count";
        const int MAX_SHOW_COUNT = 100;
        const int REPEAT_SHOW_NUMBER = 3;
        public const int LEVEL_FROM_SHOW = 5;
        readonly RateUsShow _rateUsShow;
        readonly IDataService _dataService;
        readonly WindowsController _windows;
        readonly PlayerManager _playerManager;
        bool _isListen;

        public void Initialize() { Listen(); }

        /// <summary>
        /// Each level up may ask the player to rate (its lost constructor's part).
        /// </summary>
        [Inject]
        void ListenLevelUp(Survival.Signals.LevelUpSignal levelUp) => levelUp.Listen(_ => Show());

        public void LateDispose() { Unlisten(); }
        void Listen()
        {
            _rateUsShow.onRate += OnRate;
            _windows.WhenAll<RateUsWindowManager>().OnClose += OnRate;
            _isListen = true;
        }

        void Unlisten()
        {
            // The flag skips detaching when Listen never ran or Unlisten has already run.
            if (!_isListen) return;
            _isListen = false;
            _rateUsShow.onRate -= OnRate;
            _windows.WhenAll<RateUsWindowManager>().OnClose -= OnRate;
        }

        void Show()
        {
            // The window is offered only while the stored count still equals its default of 1 and
            // the player is at least level 5. For example, at level 5 with no key saved, the count
            // reads 1 and the window opens.
            bool mayShow = PlayerPrefs.GetInt(SHOW_COUNT_KEY, 1) == 1 && _playerManager.Level >= LEVEL_FROM_SHOW;
            if (!mayShow) return;
            // Writing 3 before opening means any later level up reads 3, which is not 1, so the
            // window is not opened a second time.
            PlayerPrefs.SetInt(SHOW_COUNT_KEY, REPEAT_SHOW_NUMBER);
            var manager = _windows.Get<RateUsWindowManager>();
            manager.Open(delegate{
                int showCount = PlayerPrefs.GetInt(SHOW_COUNT_KEY, 99);
                // Worked example: after a first rate, the count reads 3, which is below 100, so it
                // becomes 100; a second call gives 103. Nothing in this code writes 1 back.
                showCount = showCount < MAX_SHOW_COUNT ? MAX_SHOW_COUNT : showCount + REPEAT_SHOW_NUMBER;
                PlayerPrefs.SetInt(SHOW_COUNT_KEY, showCount);
            });
        }

        void OnRate() => _rateUsShow.ShowRateWindow();
    }
}
