using System;
using Advertising.Enums;
using Advertising.Interfaces;
using AdState = Extentons.Advertising.AdSDK.Enums.AdState;

namespace Extentons.Advertising.AdSDK.Providers
{
    /// <summary>
    /// The chained show of AdMobController.ShowAppwall: Preload() starts loading the ad,
    /// SetForShow(wait, checkCount) makes a show that checks up to checkCount times, wait apart, for
    /// the ad to be ready, and Show(result) shows it and reports how it ended.
    /// </summary>
    public static class AdvertiseProviderExtensions
    {
        public static IAdvertiseProvider Preload(this IAdvertiseProvider provider)
        {
            provider.Preload(null);
            return provider;
        }

        public static AdvertiseShowRequest SetForShow(this IAdvertiseProvider provider, int wait, int checkCount)
        {
            return new AdvertiseShowRequest(provider, wait, checkCount);
        }
    }

    public class AdvertiseShowRequest
    {
        private readonly IAdvertiseProvider _provider;
        private readonly int _wait;
        private readonly int _checkCount;

        public AdvertiseShowRequest(IAdvertiseProvider provider, int wait, int checkCount)
        {
            _provider = provider;
            _wait = wait;
            _checkCount = checkCount;
        }

        public void Show(Action<AdState> result)
        {
            Check(_checkCount, result);
        }

        private void Check(int checksLeft, Action<AdState> result)
        {
            if (_provider.IsReady())
            {
                _provider.Show(showResult => result(showResult == Result.Success ? AdState.Complete : AdState.Failed));
                return;
            }

            if (checksLeft <= 1)
            {
                result(AdState.Failed);
                return;
            }

            LeanTween.delayedCall(_wait, () => Check(checksLeft - 1, result));
        }
    }
}
