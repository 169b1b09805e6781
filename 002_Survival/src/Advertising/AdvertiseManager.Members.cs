using System;
using Advertising.Enums;
using DefaultNamespace;

namespace Advertising
{
    /// <summary>
    /// The game's ads over the AdMob controller: the video and the interstitial, the banner, and the
    /// bought-off switch (no banner, no interstitial once ads are off; the rewarded video stays).
    /// </summary>
    public partial class AdvertiseManager
    {
        private AdvertiseUnit _video;
        private AdvertiseUnit _interstitial;
        private bool _noAdvertise;

        public AdvertiseUnit Video => _video ??= new AdvertiseUnit(Controller.Video());

        public AdvertiseUnit Interstitial => _interstitial ??= new AdvertiseUnit(Controller.Interstitial());

        /// <summary>True from an interstitial's show until its result comes.</summary>
        public bool LastInterstitialWorked { get; private set; }

        public void Initialize(Action<Result> onPreload)
        {
            Interstitial.Load(onPreload);
            Video.Load(onPreload);
        }

        public bool IsVideoReady() => Video.Ready();

        public bool IsInterstitialReady() => !_noAdvertise && Interstitial.Ready();

        public void LoadVideoAsync(Action<Result> onPreload) => Video.Load(onPreload);

        public void LoadInterstitialAsync(Action<Result> onPreload) => Interstitial.Load(onPreload);

        /// <summary>
        /// Shows the rewarded video for the place: true when it was ready and is shown, false when the
        /// show waits for the video to load.
        /// </summary>
        public bool Show(string place, Action<Result> onResult) => Video.Show(onResult);

        /// <summary>
        /// Shows the interstitial for the place; with none ready (or ads off) the answer is NoAdvertise.
        /// </summary>
        public void ShowInterstitial(string place, Action<Result> onResult)
        {
            if (_noAdvertise || !Interstitial.Ready())
            {
                onResult?.Invoke(Result.NoAdvertise);
                return;
            }

            LastInterstitialWorked = true;
            Interstitial.Show(result =>
            {
                LastInterstitialWorked = false;
                onResult?.Invoke(result);
            });
        }

        /// <summary>After a video, the next one is loaded.</summary>
        public void VideoCompleted() => Video.Load();

        public void ShowBanner(BannerPlace place)
        {
            if (!_noAdvertise)
                Controller.Banner().Show(BannerPosition.BOTTOM);
        }

        public void HideBanner() => Controller.Banner().Hide();

        /// <summary>AdMob serves no native ads here: there are none to hide.</summary>
        public void HideNativeAds()
        {
        }

        public void NoAdvertise(bool noAdvertise)
        {
            _noAdvertise = noAdvertise;
            if (noAdvertise)
                HideBanner();
        }

        /// <summary>Only iOS holds the game under an ad; AdMob on this platform needs nothing.</summary>
        public void SetPause(bool pause)
        {
        }

        /// <summary>
        /// Fired when an interstitial asked for with ShowInterstitialWithTimout is over (shown or
        /// not).
        /// </summary>
        public event Action OnSplashEnd;

        /// <summary>
        /// Shows the interstitial for the place, then fires OnSplashEnd; with none ready the end
        /// comes after the timeout in seconds.
        /// </summary>
        public void ShowInterstitialWithTimout(string place, float timeout)
        {
            ShowInterstitial(place, result =>
            {
                if (result == Result.NoAdvertise)
                    DG.Tweening.DOVirtual.DelayedCall(timeout, () => OnSplashEnd?.Invoke(), true);
                else
                    OnSplashEnd?.Invoke();
            });
        }

        public bool HaveRewardVideo() => IsVideoReady();

        public bool IsReadyInterstitial() => IsInterstitialReady();

        /// <summary>
        /// Hands the reward a video gives (that amount) to show.
        /// </summary>
        public void ShowReward(int amount, Action<int> show) => show?.Invoke(amount);

        /// <summary>
        /// What runs once a video shown (Show) has played to its end; shows a video of the game's
        /// advertising.
        /// </summary>
        public static Action OnToEndShow;

        public static void Show() => DefaultNamespace.Core.MainInstaller.Resolve<AdvertiseManager>()
            .Show("video", result => { if (result == Result.Success) OnToEndShow?.Invoke(); });
    }
}
