using System;
using Advertising.Enums;
using Advertising.Interfaces;
using GoogleMobileAds.Api;

namespace Extentons.Advertising.AdSDK.AdMobProviders
{
    public class AdMobVideoProvider : IAdvertiseProvider
    {
        #if UNITY_IOS
        private const string TEST_REWARDED_KEY = "ca-app-pub-3940256099942544/5224354917";
        private const string REWARDED_KEY = "YOUR_ADMOB_REWARDED_UNIT_ID";
        #else
        private const string TEST_REWARDED_KEY = "ca-app-pub-3940256099942544/5224354917";
        private const string REWARDED_KEY = "YOUR_ADMOB_REWARDED_UNIT_ID";
        #endif
        private readonly bool _isAutoPreload;

        private RewardedAd _rewarded;

        private AdState _currentState = AdState.DEFAULT;

        private Action<Result> _onPreloadResult;
        private Action<Result> _onShowResult;

        private string _adUnitId => TEST_REWARDED_KEY; //Test = TEST_REWARDED_KEY Release = REWARDED_KEY

        #region IVideoProvider

        public void Show(Action<Result> onShowResult)
        {
            _onShowResult = onShowResult;

            if (_rewarded != null && _rewarded.IsLoaded())
            {
                _rewarded.Show();
            }
            else
            {
                Preload(result =>
                {
                    if (result == Result.SUCCESS)
                        _rewarded.Show();
                    else
                        _onShowResult?.Invoke(Result.FAILURE);
                });
            }
        }

        public void Preload(Action<Result> onPreloadResult)
        {
            _onPreloadResult = onPreloadResult;

            _currentState = AdState.PRELOADED;

            _rewarded = new RewardedAd(_adUnitId);
            _rewarded.OnAdLoaded += HandleRewardedAdLoaded;
            _rewarded.OnAdFailedToLoad += HandleRewardedAdFailedToLoad;
            _rewarded.OnAdOpening += HandleRewardedAdOpening;
            _rewarded.OnAdFailedToShow += HandleRewardedAdFailedToShow;
            _rewarded.OnAdClosed += HandleRewardedAdClosed;
            _rewarded.OnUserEarnedReward += HandleUserEarnedReward;

            var request = new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
                .Build();
            _rewarded.LoadAd(request);
        }
        
        public bool IsReady()
        {
            return _rewarded != null && _rewarded.IsLoaded();
        }

        public AdState GetState()
        {
            return _currentState;
        }

        #endregion

        #region FullscreenProvider

        private void HandleRewardedAdLoaded(object sender, EventArgs args)
        {
            _onPreloadResult?.Invoke(Result.SUCCESS);
        }

        private void HandleRewardedAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            _onPreloadResult?.Invoke(Result.FAILURE);
        }

        private void HandleRewardedAdOpening(object sender, EventArgs args)
        {
            _currentState = AdState.SHOW;
        }

        private void HandleRewardedAdFailedToShow(object sender, AdErrorEventArgs args)
        {
            UnityEngine.Debug.LogError($"RewardedAd ERROR");
            
            _onShowResult?.Invoke(Result.FAILURE);
        }

        private void HandleRewardedAdClosed(object sender, EventArgs args)
        {
            _currentState = AdState.LOADED;

            ShowResult(false);
        }

        private void HandleUserEarnedReward(object sender, Reward args)
        {
            ShowResult(true);
        }
        
        private void ShowResult(bool isRewarded)
        {
            UnityEngine.Debug.LogError($"RewardedAd IsRewarded {isRewarded}");
            
            if(isRewarded)
            {
                _onShowResult?.Invoke(Result.SUCCESS);
                _onShowResult = null;
            }
            else
            {
                _onShowResult?.Invoke(Result.FAILURE);
            }

            _onShowResult = null;
        }

        #endregion
    }
}
