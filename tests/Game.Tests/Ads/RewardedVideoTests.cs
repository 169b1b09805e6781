/*
 * Checks that AdvertiseManager, built with the ad controller, shows a video and reports
 * CompleteWatching only when the test ad network fills. An unfilled manager is never ready and
 * Show returns false; a filled one rewards once and is not ready again afterwards.
 */
using Acme.Market;
using Advertising;
using Advertising.Enums;
using Extentons.Advertising.AdSDK.Controllers;
using GoogleMobileAds.Api;
using Xunit;
using Zenject;

namespace Game.Tests.Ads
{
    public class RewardedVideoTests
    {
        /// <summary>
        /// A new container per call, so the filled manager shares no state with the unfilled one
        /// and Fill is read again at Initialize.
        /// </summary>
        private static AdvertiseManager Manager()
        {
            var container = new DiContainer();
            container.Bind<Identifiers>().AsSingle();
            container.Bind<AdMobController>().AsSingle();
            container.Bind<AdvertiseManager>().AsSingle();
            return container.Resolve<AdvertiseManager>();
        }

        [Fact]
        public void AVideoRewardsOnceOnlyWhenTheAdNetworkFilledIt()
        {
            var rewards = 0;
            void OnVideo(Result result)
            {
                if (result == Result.CompleteWatching)
                    rewards++;
            }

            try
            {
                TestAds.Fill = false;
                var unfilled = Manager();
                unfilled.Initialize(_ => { });
                Assert.False(unfilled.IsVideoReady());
                Assert.False(unfilled.Show("shop", OnVideo));
                Assert.Equal(0, rewards);

                TestAds.Fill = true;
                var filled = Manager();
                filled.Initialize(_ => { });
                Assert.True(filled.IsVideoReady());
                Assert.True(filled.Show("shop", OnVideo));
                Assert.Equal(1, rewards);
                // The shown ad is used up: the manager is not ready again until another one loads.
                Assert.False(filled.IsVideoReady());
            }
            finally
            {
                TestAds.Fill = false;
            }
        }
    }
}
