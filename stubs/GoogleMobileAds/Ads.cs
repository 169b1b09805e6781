// Stand-in for Google Mobile Ads (GoogleMobileAds.Api; the game keeps its own mediation files): ads that
// never load, so none is ready, unless a test sets TestAds.Fill. Then an ad loads, and a shown rewarded
// ad opens, earns its reward and closes. Nothing is fetched.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    /// <summary>The test's switch: while Fill is false (the default) every ad fails to load.</summary>
    public static class TestAds
    {
        public static bool Fill;
    }

    public class InitializationStatus { }

    public static class MobileAds
    {
        /// <summary>Nothing to start here: the callback gets the status at once.</summary>
        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            initCompleteAction?.Invoke(new InitializationStatus());
        }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";
        public List<string> TestDevices { get; } = new List<string>();

        public class Builder
        {
            readonly AdRequest _request = new AdRequest();
            public Builder AddTestDevice(string deviceId) { _request.TestDevices.Add(deviceId); return this; }
            public AdRequest Build() { return _request; }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class AdErrorEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    /// <summary>What every ad format shares: loading through TestAds.Fill, and the load events.</summary>
    public abstract class AdBase
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        protected bool Loaded;

        public void LoadAd(AdRequest request)
        {
            Loaded = TestAds.Fill;
            if (Loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
        }

        protected void Opening() { OnAdOpening?.Invoke(this, EventArgs.Empty); }
        protected void Closed() { OnAdClosed?.Invoke(this, EventArgs.Empty); }
        public void Destroy() { Loaded = false; }
    }

    public class InterstitialAd : AdBase
    {
        public InterstitialAd(string adUnitId) { }
        public bool IsLoaded() { return Loaded; }
        public void Show()
        {
            if (!Loaded) return;
            Loaded = false;
            Opening();
            Closed();
        }
    }

    public class RewardedAd : AdBase
    {
        public event EventHandler<AdErrorEventArgs> OnAdFailedToShow;
        public event EventHandler<Reward> OnUserEarnedReward;

        public RewardedAd(string adUnitId) { }
        public bool IsLoaded() { return Loaded; }

        public void Show()
        {
            if (!Loaded) { OnAdFailedToShow?.Invoke(this, new AdErrorEventArgs { Message = "Ad not loaded" }); return; }
            Loaded = false;
            Opening();
            OnUserEarnedReward?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            Closed();
        }
    }

    public class BannerView : AdBase
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { Position = position; }
        public AdPosition Position { get; private set; }
        public bool Visible { get; private set; }
        public void Show() { Visible = Loaded; }
        public void Hide() { Visible = false; }
        public void SetPosition(AdPosition position) { Position = position; }
    }
}
