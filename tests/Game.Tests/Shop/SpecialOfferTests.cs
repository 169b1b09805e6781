using System.IO;
using System.Reflection;
using Acme.Gui.Controllers;
using Game.Tests.Hud;
using Game.Tests.Quests;
using Survival.SpecialOfferModul;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using Survival.Windows.Panels;
using UnityEngine;
using Xunit;

namespace Game.Tests.Shop
{
    public class SpecialOfferTests
    {
        // The countdown runs from the second game started on the same data: with the HUD alone up, the shipped special
        // offer opens in its layout a few frames on; the store answers unpaid, and its buy closes it.
        [Fact]
        public void TheShippedSpecialOfferOpensFromTheSecondGameStartedAfterItsCountdown()
        {
            var data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            try
            {
                for (var start = 0; start < 2; start++)
                {
                    EngineLoop.Reset();
                    var host = QuestsFromTheGameTests.Play(data);
                    var scene = host.Context.Container;
                    host.Run(1);
                    // The world's download, offline, opens the no-internet notice (on the first start): it is closed.
                    if (scene.Resolve<NoInternetManager>().IsShown)
                        Taps.Tap((UISimpleButton)typeof(UIPopupWindow1Button).GetField("_ok", BindingFlags.Instance | BindingFlags.NonPublic)
                            .GetValue(scene.Resolve<NoInternetView>()));
                    host.Run(12);
                    Assert.Equal(start == 1, scene.Resolve<WindowsController>().HasOpen<SpecialOfferManager>());
                    if (start == 1)
                    {
                        var layout = Assert.Single(scene.Resolve<UISpecialOffer>().GetComponentsInChildren<SpecialOfferViewSetter>());
                        Taps.Tap(HpAlertTests.Field<UISimpleButton>(layout, "_buyButton"));
                        Assert.False(scene.Resolve<SpecialOfferManager>().IsShown);
                    }
                    host.Quit();
                    host.Run(5);
                }
            }
            finally
            {
                Directory.Delete(data, true);
                // The notice's button started the world's download, which the game keeps as running for the rest of its
                // process (a static); the next test's start is a new process.
                typeof(AssetBundleLoader.ProxyDownloadManager).GetField("_isDownloading", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
            }
        }
    }
}
