using System;
using Advertising.Enums;
using Advertising.Interfaces;
using GoogleMobileAds.Api;

namespace Extentons.Advertising.AdSDK.AdMobProviders
{
    public class AdMobBannerProvider : IBannerProvider
    {
        #if UNITY_IOS
        private const string TEST_BANNER_KEY = "ca-app-pub-3940256099942544/6300978111";
        private const string BANNER_KEY = "YOUR_ADMOB_BANNER_UNIT_ID";
        #else
        private const string TEST_BANNER_KEY = "ca-app-pub-3940256099942544/6300978111";
        private const string BANNER_KEY = "YOUR_ADMOB_BANNER_UNIT_ID";
        #endif
        
        private BannerView _bannerView;

        private bool _show;
        
        private string _adUnitId => TEST_BANNER_KEY; //Test = TEST_BANNER_KEY Release = BANNER_KEY

        private void Init()
        {
            _bannerView?.Destroy();
            _bannerView = new BannerView(_adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
            
            _bannerView.OnAdLoaded += HandleOnAdLoaded;

            AdRequest request = new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
                .Build();
            _bannerView.LoadAd(request);

            _bannerView.Hide();
        }

        public void Show(BannerPosition position, int scene = 0)
        {
            if(_bannerView == null || position == BannerPosition.CENTER)
                Init();
            else
                _bannerView.Show();
            
            _bannerView.SetPosition(GetPosition(position));
            
            _show = true;
        }

        public void Hide()
        {
            _bannerView?.Hide();
        }

        public void Destroy()
        {
            _bannerView?.Destroy();
            _bannerView = null;
        }

        public int GetBannerHeight()
        {
            return 0;
        }

        private AdPosition GetPosition(BannerPosition position)
        {
            switch (position)
            {
                case BannerPosition.TOP:
                    return AdPosition.Top;
                case BannerPosition.BOTTOM:
                    return AdPosition.Bottom;
            }

            return AdPosition.Top;
        }
        
        private void HandleOnAdLoaded(object sender, EventArgs args)
        {
            if (_show)
            {
                _bannerView.Show();
                _show = false;
            }
        }

        private void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
        }

        private void HandleOnAdOpened(object sender, EventArgs args)
        {}

        private void HandleOnAdClosed(object sender, EventArgs args)
        {}
    }
}
