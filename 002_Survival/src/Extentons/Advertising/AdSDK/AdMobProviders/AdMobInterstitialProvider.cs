using System;
using Advertising.Enums;
using Advertising.Interfaces;
using GoogleMobileAds.Api;

namespace Extentons.Advertising.AdSDK.AdMobProviders
{
    public class AdMobInterstitialProvider : IAdvertiseProvider
    {
        #if UNITY_IOS
        private const string TEST_INTERSTITIAL_KEY = "ca-app-pub-3940256099942544/1033173712";
        private const string INTERSTITIAL_KEY = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        #else
        private const string TEST_INTERSTITIAL_KEY = "ca-app-pub-3940256099942544/1033173712";
        private const string INTERSTITIAL_KEY = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        #endif

        private readonly bool _isAutoPreload;

        private InterstitialAd _interstitial;

        private AdState _currentState = AdState.DEFAULT;

        private Action<Result> _onPreloadResult;
        private Action<Result> _onShowResult;
        private string _adUnitId => TEST_INTERSTITIAL_KEY; //Test = TEST_INTERSTITIAL_KEY Release = INTERSTITIAL_KEY

        #region IInterstitialProvider

        public void Show(Action<Result> onShowResult)
        {
            _onShowResult = onShowResult;

            if (_interstitial != null && _interstitial.IsLoaded())
            {
                _interstitial.Show();
            }
            else
            {
                Preload(result =>
                {
                    if (result == Result.SUCCESS)
                        _interstitial.Show();
                    else
                        _onShowResult?.Invoke(Result.FAILURE);
                });
            }
        }

        public void Preload(Action<Result> onPreloadResult)
        {
            _onPreloadResult = onPreloadResult;

            _currentState = AdState.PRELOADED;

            _interstitial = new InterstitialAd(_adUnitId);
            _interstitial.OnAdLoaded += HandleOnAdLoaded;
            _interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
            _interstitial.OnAdOpening += HandleOnAdOpened;
            _interstitial.OnAdClosed += HandleOnAdClosed;
            
            var request = new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
                .Build();

            _interstitial.LoadAd(request);
        }
        
        public bool IsReady()
        {
            return _interstitial != null && _interstitial.IsLoaded();
        }

        public AdState GetState()
        {
            return _currentState;
        }

        #endregion

        #region FullscreenProvider

        private void HandleOnAdLoaded(object sender, EventArgs args)
        {
            _onPreloadResult?.Invoke(Result.SUCCESS);
        }

        private void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            _onPreloadResult?.Invoke(Result.FAILURE);
        }

        private void HandleOnAdOpened(object sender, EventArgs args)
        {
            _currentState = AdState.SHOW;
        }

        private void HandleOnAdClosed(object sender, EventArgs args)
        {
            _currentState = AdState.CLOSE;
            
            _onShowResult?.Invoke(Result.SUCCESS);
        }

        #endregion
    }
}
