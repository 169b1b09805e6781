using System.Reflection;
using Acme.Market;
using AssetBundleLoader.Old;
using Start;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using Xunit;

namespace Game.Tests.Downloads
{
    public class SplashDownloadTests
    {
        [Fact]
        public void WithNoConnectionTheSplashDownloadOpensItsNoInternetPopupWhoseCloseChecksAgain()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load(Host.FirstScene);
            var container = host.Context.Container;
            var downloader = container.Resolve<SplashScreenDownloader>();
            var popup = (UIPopupWindow1Button)typeof(SplashScreenDownloader)
                .GetField("_noInternet", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(downloader);
            popup.gameObject.SetActive(false);
            var events = container.Resolve<MarketController>().Analytics.Events;

            downloader.StartDownload(false);
            // It checks the connection, waits for it to come back, then asks the player.
            for (var i = 0; i < 30 * 20 && !popup.isOpen; i++)
                EngineLoop.Frame();
            Assert.True(popup.isOpen);
            Assert.Contains("res.internet.need " + Application.version + " ", events);

            ((UISimpleButton)typeof(UIPopupWindow1Button).GetField("_close", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(popup)).OnPointerClick(null);
            Assert.Contains("res.download.attempt 0 ", events);
            Assert.False(popup.isOpen);
        }
    }
}
