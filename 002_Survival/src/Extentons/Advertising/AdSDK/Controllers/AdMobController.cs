/*
 * Exposes the video, interstitial, banner and native ad providers held in its fields, and runs an
 * app-wall flow built on the interstitial. ShowAppwall chooses its path from the stored
 * interstitial auto-preload flag. When the flag is off, it initializes the Mobile Ads SDK and
 * preloads the ad before showing it. When the flag is on, it shows the ad directly. Either way,
 * the caller gets an AppWallResult.
 */
using System;
using Advertising.Interfaces;
using Extentons.Advertising.AdSDK.Enums;
using Extentons.Advertising.AdSDK.Providers;
using GoogleMobileAds.Api;
using UnityEngine;
using Zenject;

#pragma warning disable CS0618

namespace Extentons.Advertising.AdSDK.Controllers
{
    public partial class AdMobController : IAdvertiseController
    {
        private IAdvertiseProvider _videoAd;
        private IAdvertiseProvider _interstitalAd;
        private IBannerProvider _bannerAd;
        private INativeProvider _nativeAd;

        private readonly Acme.Market.Identifiers _identifiers;
        private bool _autoPreloadVideo;
        private bool _autoPreloadInterstitial;
        
        public IAdvertiseProvider Video()
        {
            return _videoAd;
        }

        public IAdvertiseProvider Interstitial()
        {
            return _interstitalAd;
        }

        public IBannerProvider Banner()
        {
            return _bannerAd;
        }

        public INativeProvider Native()
        {
            return _nativeAd;
        }

        public string UserID
        {
            // Returns "0" when no UserID has been stored.
            get => PlayerPrefs.GetString("UserID", "0");
        }
        
        public void ShowAppwall(string title, Action<AppWallResult> result)
        {
            const int WAIT = 10;
            const int CHECK_COUNT = 10;

            // Only the stored value 1 counts as enabled, so the default 0 takes the preload
            // branch.
            var autopreload = global::Advertising.Enums.AutoPreload.Interstitial == 1; 
            if (autopreload == false)
            {
                // Preload and show start only inside the SDK initialization callback, after
                // MobileAds reports its status.
                MobileAds.Initialize(status =>
                {
                    // On this path the result also marks Preload as Complete; SetForShow receives
                    // a wait of 10 and a check count of 10.
                    Interstitial().Preload().SetForShow(WAIT, CHECK_COUNT).Show(result:
                        adState => result(new AppWallResult() {Preload = AdState.Complete, Status = adState}));
                });
            }
            else
            {
                // Here the result carries only Status, leaving Preload at its default value.
                Interstitial().SetForShow(WAIT, CHECK_COUNT).Show(result:
                    adState => result(new AppWallResult() {Status = adState}));
            }
        }
    }
}
