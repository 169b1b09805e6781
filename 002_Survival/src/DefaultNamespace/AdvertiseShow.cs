/*
 * Wraps the advertising manager so game code can show interstitials, rewarded videos and banners,
 * sends analytics at each step, and pauses the game while a video plays. ShowVideo stores its
 * place, analytics data and callbacks in fields. The waiting, loaded and failed video listeners
 * that Initialize adds read those fields, so they always act on the latest request. A saved count
 * of video errors, with the time of the last one, decides whether the video-unavailable popup may
 * open when offline. Step, called each tick, lifts a pause left on once no video or interstitial
 * is still open.
 */
using System;
using Acme.Analytics;
using Acme.Cloud.DataService.Interfaces;
using Adrvertise;
using Advertising;
using Advertising.Enums;
using Acme.Gui.Signals;
using Other;
using Spreadsheets.Stepables;
using Spreadsheets.Time;
using Survival.Signals;
using Survival.Windows;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    public class AdvertiseShow : IInitializable, IStepable
    {
        public class Transitions
        {
            public readonly OpenSignal<AlertAttentionPopupManager, string> Alert;
            public readonly OpenSignal<VideoUnavailablePopup> VideoUnavailable;
        }
        
        private readonly AdvertiseSplash _splash;
        private readonly AdvertiseManager _advertise;
        private readonly AnalyticsManager _analyticsManager;
        private readonly AnalyticsRaft _analyticsRaft;
        private readonly Transitions _transitions;
        private readonly TestAdvSwitch _advSwitch;
        private readonly IDataService _dataService;
        private readonly Pause _pause;
        private readonly RaftAudioMixer _audioMixer;
        private readonly Loading _loading;
        private readonly BaseTimeProvider _timeProvider;

        private Action<Result> _videoShowResult;
        /// <summary>
        /// Holds ShowReadyVideo from a ShowVideo call until that video's result arrives. The loaded
        /// listener runs it for a video that could not start at once.
        /// </summary>
        private Action _videoShow;
        private string _placeShowVideo;
        private string _addAnalyticsData;
        private const string ADV_SAVE_KEY = "advertise.disable";
        private const string ADV_COUNT_KEY = "advertise.interstitial.count";
        /// <summary>
        /// Key of a saved VideoUnavailableCounter, which counts Error results and keeps the tick of
        /// the last one.
        /// </summary>
        private const string VIDEO_UNAVAILABLE_COUNTER = "video.unavailable.counter";
        private bool _advDisabled;
        /// <summary>
        /// Starts true, and Initialize sets it from the switch only when ads are not disabled. When
        /// it is false, interstitials complete at once and both readiness checks return false.
        /// </summary>
        private bool _isAdvEnable = true;
        public bool IsAdvertiseShowNow = false;
        private bool _currentPause;
        /// <summary>
        /// Set when a pause begins while _pause.IsGame is false. Step uses it to lift the pause
        /// later, and ReturnFromPause clears it.
        /// </summary>
        private bool _needRemovePause;
        private Action<Result> _interstitialShowResult;
        private Result _interstitialResult;
        private bool _interstitialClosed;
        private float _previousVolume;
        private bool _isWaitingVideo;
        /// <summary>
        /// Tick at which ShowVideo began waiting for a video while online. It is 0 when no wait is
        /// recorded, and the failed listener needs it above 0 before it can open the popup.
        /// </summary>
        private long _waitingVideoTime;

        public bool IsPaused { get; private set; }

        /// <summary>
        /// Each call replaces the stored result callback. That callback runs onSuccess only on
        /// CompleteWatching, then passes the result to the listener left by Show. With ads switched
        /// off, no ad is shown and the same reporting runs at once with CompleteWatching, but the
        /// loading block is not hidden.
        /// </summary>
        public void ShowInterstitial(string place, Action onSuccess = null)
        {
            // Default result until the ad reports back.
            _interstitialResult = Result.CompleteWatching;
            _analyticsRaft.SendInterstitialShowing("interstitial", place);
            _interstitialClosed = false;
            _interstitialShowResult = result =>
            {
                _interstitialResult = result;
                _analyticsRaft.SendInterstitialShowResult("interstitial", place, result.ToString());
                _interstitialClosed = true;
                _loading.HideBlock();
                if (result == Result.CompleteWatching && onSuccess != null)
                    onSuccess();
                _interstitialResult = result;
                TellInterstitialResult(result);
            };
            void ShowInter()
            {
                if (_isAdvEnable)
                {
                    _advertise.ShowInterstitial(place, _interstitialShowResult);
                }
                else
                {
                    _interstitialResult = Result.CompleteWatching;
                    _analyticsRaft.SendInterstitialShowResult("interstitial", place, _interstitialResult.ToString());
                    _interstitialClosed = true;
                    if (onSuccess != null)
                        onSuccess();
                    TellInterstitialResult(_interstitialResult);
                }          
            }
            
            ShowInter();

        }

        
        /// <summary>
        /// The place and analytics data go into fields shared with the video listeners, so a second
        /// call before the first video ends overwrites what those listeners report.
        /// </summary>
        public void ShowVideo(string place, Action<Result> onComplete, string addAnalyticsData = null)
        {
            _addAnalyticsData = addAnalyticsData;
            _placeShowVideo = place;
            _videoShow = null;
            _analyticsRaft.SendVideoShowing("video", place);
            _videoShowResult = result =>
            {
                _analyticsRaft.SendVideoShowResult("video", place, result.ToString(), _addAnalyticsData);
                CompleteVideo(result);
                _videoShow = null;
                onComplete(result);
            };
            _videoShow = ShowReadyVideo;
            // A false return from Show marks the request as waiting, and the loaded listener then
            // runs _videoShow.
            _isWaitingVideo = !_advertise.Show(place, _videoShowResult);

            // The wait start is recorded only when online. Offline it stays 0, so the failed
            // listener never opens the popup on a timeout, and the waiting listener lifts the
            // pause instead.
            if (!NoInternet() && _isWaitingVideo)
                _waitingVideoTime = _timeProvider.CurrentDateTime.Ticks;
            else
                _waitingVideoTime = 0;
            
            // Offline, and with the popup allowed, only the popup opens. Otherwise ShowReadyVideo
            // pauses the game, even when the video is still loading. _videoShow is null only if
            // the result callback already ran during Show.
            if (CanShowWindowVideoUnavailable())
                _transitions.VideoUnavailable.RiseEvent();
            else
                _videoShow?.Invoke();
        }

        /// <summary>
        /// True only when offline, and then only if no counter is saved, the last error is more
        /// than 30 minutes old, or fewer than 3 errors are counted. Example: 3 errors, the last 10
        /// minutes ago, gives false; the same 3 errors with the last 31 minutes ago gives true.
        /// </summary>
        private bool CanShowWindowVideoUnavailable() =>
            NoInternet() &&
            (
                !_dataService.ContainsKey(VIDEO_UNAVAILABLE_COUNTER) ||
                _timeProvider.CurrentDateTime.Ticks - _dataService.Load<VideoUnavailableCounter>(VIDEO_UNAVAILABLE_COUNTER)
                    .TimeStamp > TimeSpan.FromMinutes(30).Ticks ||
                _dataService.Load<VideoUnavailableCounter>(VIDEO_UNAVAILABLE_COUNTER).Counter < 3
            );

        private void ShowReadyVideo()
        {
            // The stage number tells the call sites apart: 1 here, then 2 in the waiting listener,
            // 3 in the loaded listener and 4 in the failed listener.
            _analyticsRaft.SendVideoWaitingResult(_addAnalyticsData, _placeShowVideo, 1);
            SetPauseForIOS(false);
            OnPause(true);
        }

        private void OnComplete(Result result) =>
            _videoShowResult(result);

        /// <summary>
        /// Only Error results change the counter. If the last error is more than 30 minutes old the
        /// count restarts at 1, otherwise it grows by one, and the timestamp becomes now. Example:
        /// count 2 saved 5 minutes ago becomes 3, while count 2 saved 40 minutes ago becomes 1.
        /// Every result then restores audio, lifts the pause and tells the manager the video ended.
        /// </summary>
        private void CompleteVideo(Result result)
        {
            if (result == Result.Error)
            {
                if (_dataService.ContainsKey(VIDEO_UNAVAILABLE_COUNTER))
                {
                    if (
                        _timeProvider.CurrentDateTime.Ticks - _dataService.Load<VideoUnavailableCounter>(VIDEO_UNAVAILABLE_COUNTER)
                            .TimeStamp > TimeSpan.FromMinutes(30).Ticks)
                        _dataService.Update(VIDEO_UNAVAILABLE_COUNTER, new VideoUnavailableCounter
                        {
                            Counter = 1,
                            TimeStamp = _timeProvider.CurrentDateTime.Ticks
                        });
                    else
                        _dataService.Update(VIDEO_UNAVAILABLE_COUNTER, new VideoUnavailableCounter
                        {
                            Counter = _dataService.Load<VideoUnavailableCounter>(VIDEO_UNAVAILABLE_COUNTER).Counter + 1,
                            TimeStamp = _timeProvider.CurrentDateTime.Ticks
                        });
                }
                else
                    _dataService.Save(VIDEO_UNAVAILABLE_COUNTER, new VideoUnavailableCounter
                    {
                        Counter = 1,
                        TimeStamp = _timeProvider.CurrentDateTime.Ticks
                    });
            }

            _analyticsRaft.SendVideoResult(result);
            _audioMixer.ReStoreAfterPause();
            // Lifts the advert pause first. ReturnFromPause then clears _needRemovePause, so Step
            // does not lift the pause a second time.
            OnPause(false);
            ReturnFromPause();
            _videoShow = null;
            _advertise.VideoCompleted();
        }
        public void ShowBanner(BannerPlace place)
        {
            _advertise.ShowBanner(place);
            // Passes the saved disabled flag to the manager on every banner show.
            _advertise.NoAdvertise(_advDisabled);
        }

        public void HideBanner()
        {
            _advertise.HideNativeAds();
            _advertise.HideBanner();
        }

        public bool IsVideoReady() =>
            _isAdvEnable && _advertise.IsVideoReady();

        public bool IsInterstitialReady() =>
            _isAdvEnable && _advertise.IsInterstitialReady();

        /// <summary>
        /// Types other than Interstitial and Video do nothing. Without a callback, the empty
        /// OnPreload is used.
        /// </summary>
        public void Preload(AdvertiseType advType, Action<Result> onPreload = null)
        {
            if (advType == AdvertiseType.Interstitial)
                _advertise.LoadInterstitialAsync(onPreload ?? OnPreload);
            else if (advType == AdvertiseType.Video)
                _advertise.LoadVideoAsync(onPreload ?? OnPreload);
        }

        /// <summary>
        /// True only when Unity reports NotReachable. It is static, so it can be called without an
        /// instance.
        /// </summary>
        public static bool NoInternet()
        {
            return !(Application.internetReachability != NetworkReachability.NotReachable);
        }

        /// <summary>
        /// Hides the splash and hooks banner hiding to loading clicks before it reads the saved
        /// flag. When ads are disabled it returns before the manager is initialised and before any
        /// video listener is added, and _isAdvEnable then stays true.
        /// </summary>
        public void Initialize()
        {
            _analyticsManager.AddEvent("AdvertiseShow.Init");
            _splash.Hide();

            _loading.ClickListener += HideBanner;

            LoadDisabledAdvetise();
            if (_advDisabled)
                return;
            AdvSwitch(_advSwitch.IsAdvEnable);
            _advertise.Initialize(OnPreload);
            _advertise.Video.WaitingListener += wait =>
            {
                _analyticsRaft.SendVideoWaitingResult(_addAnalyticsData, _placeShowVideo, 2);
                
                // Offline, with no recorded wait, the game is unpaused while the video waits. The
                // wait callback is always answered with 10.
                if (NoInternet() && _waitingVideoTime == 0)
                {
                    SetPauseForIOS(false);
                    OnPause(false);
                }
                wait(10);
            };
            _advertise.Video.LoadedListener += wait =>
            {
                // A true flag also warms the loaded video up.
                if (wait)
                    _advertise.Video.WarmUp();
                _analyticsRaft.SendVideoWaitingResult(_addAnalyticsData, _placeShowVideo, 3);
                
                // A pending ShowVideo request is served first; the counter reset below runs only
                // on loads that nobody was waiting for (a video that already ended left no show to run).
                if (_isWaitingVideo)
                {
                    _videoShow?.Invoke();
                    _isWaitingVideo = false;
                    _waitingVideoTime = 0;
                    return;
                }

                // With internet, any pause left over from a waiting video is lifted.
                if (!NoInternet())
                {
                    SetPauseForIOS(false);
                    OnPause(false);
                }

                // Resets the error count to 0 but keeps the timestamp, so the Counter < 3 test in
                // CanShowWindowVideoUnavailable passes again.
                if (_dataService.ContainsKey(VIDEO_UNAVAILABLE_COUNTER))
                {
                    VideoUnavailableCounter videoUnavailableCounter = _dataService.Load<VideoUnavailableCounter>(VIDEO_UNAVAILABLE_COUNTER);
                    videoUnavailableCounter.Counter = 0;
                    _dataService.Update(VIDEO_UNAVAILABLE_COUNTER, videoUnavailableCounter);
                }
            };
            _advertise.Video.FailedListener += wait =>
            {
                _analyticsRaft.SendVideoWaitingResult(_addAnalyticsData, _placeShowVideo, 4);
                // Opens the popup only when a wait was recorded and at least 3 seconds have
                // passed. Example: a failure 1 second after ShowVideo is ignored, while one at 4
                // seconds opens the popup and hides the loading block.
                if (_waitingVideoTime > 0 &&
                    _timeProvider.CurrentDateTime.Ticks - _waitingVideoTime >= TimeSpan.FromSeconds(3).Ticks)
                {
                    _transitions.VideoUnavailable.RiseEvent();
                    _loading.HideBlock();
                }
            };
        }

        private void OnPreload(Result result)
        {
        }

        /// <summary>
        /// Saves the flag, reloads it and tells the manager. Listeners already added and
        /// _isAdvEnable stay as they are.
        /// </summary>
        public void DisableAdvertise()
        {
            _dataService.Save(ADV_SAVE_KEY, true);
            LoadDisabledAdvetise();
            _advertise.NoAdvertise(_advDisabled);
        }

        private void LoadDisabledAdvetise()
        {
            _advDisabled = _dataService.Load(ADV_SAVE_KEY, false);
        }

        private void OnPause(bool current)
        {
            // Acts only when the state changes, so repeated calls with the same value do nothing.
            if (current == _currentPause)
                return;
            Debug.Log("onPause " + current);
            _currentPause = current;
            // _needRemovePause is worked out only when pausing.
            if (current)
                _needRemovePause = !_pause.IsGame;
            _pause.SetParameters(_addAnalyticsData, _placeShowVideo);
            _pause.IsAdver = true;
            
            _pause.SetValueWithRemember(current);

            _loading.SetWaitingVideo(current);
        }

        private void SetPauseForIOS(bool pause)
        {
            _advertise.SetPause(pause);
        }

        public void SetVolume(float value)
        {
            // The value is rounded to an int. Clearing _previousVolume makes the next GetVolume
            // read the mixer.
            var volume = IntMath.RoundToInt(value);
            _previousVolume = 0;
            _audioMixer.SetMasterVolume(volume);
        }

        public float GetVolume()
        {
            // Values at or below 0.001 count as unset and fall back to the mixer's volume. The
            // stored value is cleared, so it is returned at most once.
            var volume = _previousVolume < .001f ? _audioMixer.ApplicationVolume : _previousVolume;
            _previousVolume = 0;
            return volume;
        }

        private void AdvSwitch(bool isAdvEnable)
        {
            _isAdvEnable = isAdvEnable;
        }

        public void Step()
        {
            // Waits while no pause needs lifting, while a video is open, or while the last
            // interstitial still works.
            if (!_needRemovePause || _advertise.Video.IsOpen || _advertise.LastInterstitialWorked)
                return;
            _needRemovePause = false;
            OnPause(false);
        }
        
        private void ReturnFromPause()
        {
            _needRemovePause = false;
            _pause.Return();

            // The loading block stays up while the last interstitial still works.
            if (_advertise.LastInterstitialWorked)
                return;
            _loading.HideBlock();
        }
        
        /// <summary>
        /// Set by Show and taken once by TellInterstitialResult.
        /// </summary>
        private Action<Result> _interstitialOnResult;

        /// <summary>
        /// Shows an interstitial; onResult is told its result, whatever it is.
        /// </summary>
        public void Show(string place, Action<Result> onResult)
        {
            _interstitialOnResult = onResult;
            ShowInterstitial(place);
        }

        private void TellInterstitialResult(Result result)
        {
            // The field is cleared before the call, so each listener hears one result, and a Show
            // made inside the listener keeps its own listener.
            var onResult = _interstitialOnResult;
            _interstitialOnResult = null;
            onResult?.Invoke(result);
        }

        /// <summary>
        /// Shows a rewarded video; onComplete is told its result (the reward is given on CompleteWatching).
        /// </summary>
        public void RewardedAd(string place, Action<Result> onComplete) => ShowVideo(place, onComplete);

        /// <summary>
        /// Told the result of each rewarded video that ShowRewardedVideoo shows, as it closes.
        /// </summary>
        public event Action<Result> OnClose;

        public void ShowRewardedVideoo() => ShowVideo("video", result => OnClose?.Invoke(result));

        /// <summary>
        /// Shows a rewarded video and runs the action of its result: watched, not available (no internet or no
        /// ad), closed before the end, or failed.
        /// </summary>
        public void ShowAdvertisement(Action onSuccessDublon, Action onFaild, Action onNotAvailable, Action onNotWatched, string place) =>
            ShowVideo(place, result => (result == Result.Success ? onSuccessDublon
                : result == Result.NoInternet || result == Result.NoAdvertise ? onNotAvailable
                : result == Result.Fail ? onNotWatched : onFaild)?.Invoke());

        /// <summary>
        /// Serializable so the data service can save it. Counter is the number of Error results in
        /// the current 30-minute window, and TimeStamp holds the ticks of the last one.
        /// </summary>
        [Serializable]
        private class VideoUnavailableCounter
        {
            public int Counter;
            public long TimeStamp;
        }

        /// <summary>
        /// Lets the advertising go (what showed it closed).
        /// </summary>
        public void Free() => IsAdvertiseShowNow = false;

        /// <summary>
        /// The commands a popup leaves for after its video and for after its purchase.
        /// </summary>
        public Action ONClickVideo, ONClickBuy;

        /// <summary>
        /// Shows a rewarded video and tells onComplete its result; with ads switched off the video counts as
        /// watched at once, as an interstitial does.
        /// </summary>
        public void ShowRewardedVideo(Action<Result> onComplete, bool advState = true)
        {
            // With advState false, no ad is shown and no analytics are sent; the result is
            // CompleteWatching at once.
            if (advState)
                ShowVideo("rewarded", onComplete);
            else
                onComplete(Result.CompleteWatching);
        }


        /// <summary>
        /// The video button of a panel (its action), the listeners of its videos' results (each shown by On,
        /// heard until Off), and whether what it gives is on.
        /// </summary>
        public Action Button;
        /// <summary>
        /// Multicast: each video started by On reports to every listener still added.
        /// </summary>
        private Action<Result> _onButtonVideo;
        public bool ButtonActive { get; private set; }

        public void AddButton(Action onClick) => Button = onClick;

        public void RemoveButton() => Button = null;

        public void SetButtonActive(bool active) => ButtonActive = active;

        /// <summary>
        /// A listener stays added until Off, so it also hears the results of later On calls.
        /// </summary>
        public void On(Action<Result> onResult)
        {
            _onButtonVideo += onResult;
            ShowVideo("button", result => _onButtonVideo?.Invoke(result));
        }

        public void Off(Action<Result> onResult) => _onButtonVideo -= onResult;
    }
}
