/*
 * Runs the sailing countdown popup for an island trip and the ways to end the trip early. SetTimer
 * or SetFastMoved must set the seconds before Start prices acceleration. Update then counts down
 * each frame and finishes the trip on arrival. The free, coin and video buttons end the trip by
 * saving the player, refreshing the interface tree, reporting to raft analytics and setting _stop.
 */
using System;
using Acme.Analytics;
using Acme.Gui.Controllers;
using Acme.Localization.Controllers;
using Survival.Widgets.UI.Button;
using Survival.GlobalMap;
using Survival.GlobalMap.Pathway;
using UnityEngine;
using Zenject;
using UnityEngine.UI;
using DefaultNamespace;
using Adrvertise;
using InteractableInterface.Signals;
using Dublons.Signals;
using Survival.Controllers;

namespace Survival.Islands.View.Windows.View
{
    public partial class SwimIslandWindow : MonoBehaviour
    {
        /// <summary>
        /// Zenject fills these fields by injection.
        /// </summary>
        [Inject] private LocalizationManager _localization;
        [Inject] private AdvertiseShow _advertise;
        [Inject] private AnalyticsManager _analytics;
        [Inject] private AnalyticsRaft _analyticsRaft;
        [Inject] private PlayerManager _player;
        [Inject] private DublonSignals _dublonsSignals;
        [Inject] private UpdateInterfaceTree _updateTree;

        [SerializeField] private GameObject _body;
        [SerializeField] private Text _time;
        [Header("Кнопки")]
        [SerializeField] private UISimpleButton _videoAcc;
        [SerializeField] private UISimpleButton _coinsAcc;
        [SerializeField] private UISimpleButton _freeAcc;
        [SerializeField] private UISimpleButton _goIsland;
        [SerializeField] private Text _textCost;
        private Action _onClose;
        private bool _isFastMovedOnIsland;
        private float _timeSwim;
        private float _pauseTime;
        private int _costAcceleration;
        /// <summary>
        /// Set when the trip is finished. It freezes Update and sends Close and Unlisten down their
        /// finishing paths.
        /// </summary>
        private bool _stop;

        public void SetTimer(int time)
        {
            _timeSwim = time;

            // Splits the whole seconds into minutes and seconds without zero padding, so 125 shows
            // as 2:5.
            float minute = _timeSwim / 60;
            minute = (int)minute;

            float sceond = _timeSwim - (minute * 60);
            sceond = (int)sceond;

            _time.text = $"{minute}:{sceond}";
        }
        public void SetFastMoved(int time)
        {
            // Fast trips show half the given time by integer division, so 125 becomes 62. The flag
            // also makes OnFree finish at once.
            _isFastMovedOnIsland = true;
            var speedTime = time / 2;
            SetTimer(speedTime);
        }
        private void Update()
        {
            if(_stop)
                return;

            // Before the tutorial is done, the saved pause time keeps running down but is held at
            // 10 or more. Pausing at 4 s therefore gives 10 s after Resume.
            if (TutorDone() == false)
            {
                _pauseTime -= Time.deltaTime;
                if (_pauseTime < 10)
                    _pauseTime = 10;
            }
            _timeSwim -= Time.deltaTime;
            // Under one second left counts as arrival and finishes the trip.
            if (_timeSwim < 1)
            {
                _timeSwim = 0;
                OnFree();
                return;
            }
            SetTimer((int)_timeSwim);


            Close();
        }

        private bool TutorDone()
        {
            bool isTutorDone  = _tutorialDone.Value;
            return isTutorDone;
        }

        public void Pause()
        {
            _pauseTime = _timeSwim;
            _time.text = $"{_localization.GetText(LocalizedWords.LagPleaseWait)}";
        }
        public void Resume()
        {
            _timeSwim = _pauseTime;
        }

        private void Start()
        {
            // The cost comes from the time that is set when Start runs. Fast trips are not priced
            // here.
            if(_isFastMovedOnIsland==false)
                GetCost();

            if (_timeSwim < 0)
                throw new Exception("SwimIslandWindow error <0");
        }
        private void GetCost()
        {
            // The cost is the whole minutes left, but never less than 4: 600 s costs 10 and 125 s
            // costs 4. With the fast flag set, seconds are used instead of minutes.
            _costAcceleration = (int)_timeSwim;
            if (!_isFastMovedOnIsland)
                _costAcceleration /= 60;
            if(_costAcceleration < 4)
                _costAcceleration = 4;

            if(_isFastMovedOnIsland)
                _textCost.text = _localization.GetText(LocalizedWords.CostGetToTheIsland)+$" \n {_costAcceleration} "+ _localization.GetText(LocalizedWords.PayForSlipping);
            else
                _textCost.text = _localization.GetText(LocalizedWords.CostAcceleratedMotion) + $" {_costAcceleration} "+ _localization.GetText(LocalizedWords.AccelerateTheJourney);
        }
        public void Listen(Action onClose)
        {
            // Handlers are added, not assigned, so each Listen needs one Unlisten. The free and go
            // buttons share OnFree.
            _coinsAcc.onClick += OnCoins;
            _freeAcc.onClick += OnFree;
            _goIsland.onClick += OnFree;
            _videoAcc.onClick += OnVideo;
            _onClose += onClose;
        }

        private void OnFree()
        {
            // On a normal trip with time left, this only cuts the countdown to 10 seconds. The
            // trip finishes later, when Update sees under one second, sets the time to 0 and calls
            // OnFree again.
            if (_isFastMovedOnIsland == false && _timeSwim > 0)
            {
                _timeSwim = 10;
                return;
            }
            _player.Save();
            UpdateTree();

            _advertise.OnClose -= OnComleteVideo;
            _analyticsRaft.SendStart(_timeSwim);
            _analyticsRaft.OnBeforeStart(_timeSwim);

            // Stopping freezes Update and lets Close finish at once.
            _stop = true;
            Close();
        }
        private void OnCoins()
        {
            // Pays only when the dublon balance covers the cost. Otherwise the window stays open
            // and ShowNeedDublonsPrompt gets the cost.
            if (_player.GetPlayerJson().Dublon >= _costAcceleration)
            {
                _dublonsSignals.RemoveDublons(_costAcceleration, "SwimIsland", null);
                _player.Save();
                UpdateTree();

                _advertise.OnClose -= OnComleteVideo;
                _analytics.SendBuyPayment(_costAcceleration);

                _analyticsRaft.SendStart(_timeSwim);
                _analyticsRaft.OnBeforeStart(_timeSwim);

                _stop = true;
                Close();
            }
            else
                _time.ShowNeedDublonsPrompt(_costAcceleration);
        }
        private void OnVideo()
        {
            _advertise.OnClose += OnComleteVideo;
            _advertise.ShowRewardedVideoo();

            _analytics.SendFinishedVideo("SwimIslandWindow Ad");
        }

        private void OnComleteVideo(Advertising.Enums.Result result)
        {
            // Any other result leaves the countdown running and the callback subscribed.
            if (result == Advertising.Enums.Result.Succes)
            {
                _player.Save();
                UpdateTree();

                _advertise.OnClose -= OnComleteVideo;
                _analyticsRaft.SendStart(_timeSwim);
                _analyticsRaft.OnBeforeStart(_timeSwim);

                _stop = true;
                Close();
            }
        }

        /// <summary>
        /// Hides and notifies only when no sailing time is left or the trip was finished early.
        /// </summary>
        private void Close()
        {
            if(_timeSwim > 0 && !_stop)
                return;
            _body.SetActive(false);
            _onClose?.Invoke();
        }
        private void CloseWindow()
        {
            // Hides the window and reports to raft analytics, without calling the close callback.
            _body.SetActive(false);
            _analyticsRaft.OnBeforeClose(_timeSwim);
        }
        public void Unlisten()
        {
            // After the trip has stopped, Unlisten only hides and reports; the button handlers and
            // the close callback stay attached.
            if (_stop)
            {
                CloseWindow();
                return;
            }
            _onClose = null;

            _coinsAcc.onClick -= OnCoins;
            _freeAcc.onClick -= OnFree;
            _goIsland.onClick -= OnFree;
            _videoAcc.onClick -= OnVideo;

            _analyticsRaft.OnBeforeClose(_timeSwim);
        }
    }
}
