/*
 * Drives the splash scene's bundle download end to end and checks the path where there is no
 * connection. The first test serves bundles from a fresh temporary folder through a file URI and
 * expects the bundle copied to the device. The second test expects the no-internet popup to open,
 * close on its button, and open again. Both tests reset the engine loop, load the first scene
 * through Host, and step frames while watching the analytics events of the MarketController.
 */
using System;
using System.IO;
using System.Reflection;
using Acme.Market;
using AssetBundleLoader;
using AssetBundleLoader.Old;
using Start;
using Survival;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using Xunit;

namespace Game.Tests.Downloads
{
    public class SplashDownloadTests
    {
        [Fact]
        public void TheSplashDownloadsTheServersBundlesToTheDeviceThenLoadsOn()
        {
            // The bundles are served from a fresh folder under the temp path, which is addressed
            // below through its file URI.
            var server = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(server);
            // The manifest lists one bundle, forest, at version 1, whose Path names the file
            // written next. The download is expected to copy that file's text "bundle" to the
            // device.
            File.WriteAllText(Path.Combine(server, "manifest.json"), "{\"JsonList\":[{\"Name\":\"forest\",\"Version\":1,\"Size\":0,\"Path\":\"forest\"}]}");
            File.WriteAllText(Path.Combine(server, "forest"), "bundle");
            // The device copy is deleted first, so the final read can only pass if the download
            // wrote it.
            var bundle = Path.Combine(BundleData.DestLocalData, "forest");
            Directory.CreateDirectory(BundleData.DestLocalData);
            File.Delete(bundle);
            // Reachability and DevelopmentData.Start are static, so they are set before the scene
            // loads and restored in finally to keep other tests from inheriting them.
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            DevelopmentData.Start = true;
            try
            {
                EngineLoop.Reset();
                var host = new Host();
                // The server address is set after the Host exists but before the first scene
                // loads. The trailing slash keeps the folder itself as the base of the URI.
                ServerAddresses.GoToServer = new Uri(server + "/").AbsoluteUri;
                host.Load(Host.FirstScene);
                var events = host.Context.Container.Resolve<MarketController>().Analytics.Events;
                // Steps at most 300 frames and stops early once splash.load.done is logged, so a
                // download that never finishes fails the asserts instead of looping forever.
                for (var i = 0; i < 30 * 10 && !events.Contains("splash.load.done"); i++)
                    EngineLoop.Frame();
                Assert.Equal("bundle", File.ReadAllText(bundle));
                Assert.Contains("splash.load.done", events);
            }
            finally
            {
                Application.internetReachability = NetworkReachability.NotReachable;
                DevelopmentData.Start = false;
                Directory.Delete(server, true);
                File.Delete(bundle);
            }
        }

        [Fact]
        public void WithNoConnectionTheSplashDownloadAsksThePlayerAndAsksAgainWhenItStaysOff()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load(Host.FirstScene);
            var container = host.Context.Container;
            var downloader = container.Resolve<SplashScreenDownloader>();
            // The private _noInternet popup is read by reflection and hidden first, so the check
            // after StartDownload reflects only what the download did.
            var popup = (UIPopupWindow1Button)typeof(SplashScreenDownloader)
                .GetField("_noInternet", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(downloader);
            popup.gameObject.SetActive(false);
            var events = container.Resolve<MarketController>().Analytics.Events;

            // No reachability is set in this test, so the download finds no connection and is
            // expected to open the popup.
            downloader.StartDownload(false);
            Assert.True(popup.isOpen);
            ((UISimpleButton)typeof(UIPopupWindow1Button).GetField("_close", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(popup)).OnPointerClick(null);
            // Clicking the popup's private _close button is expected to log attempt 0 and close
            // the popup.
            Assert.Contains("res.download.attempt 0 ", events);
            Assert.False(popup.isOpen);
            // It checks the connection, waits for it to come back, then asks again.
            for (var i = 0; i < 30 * 20 && !popup.isOpen; i++)
                EngineLoop.Frame();
            // After up to 600 frames the popup must be open again, with res.internet.need logged
            // together with the app version.
            Assert.True(popup.isOpen);
            Assert.Contains("res.internet.need " + Application.version + " ", events);
        }
    }
}
