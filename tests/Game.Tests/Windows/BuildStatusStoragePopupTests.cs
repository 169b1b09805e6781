/*
 * Opens the build status storage popup in a loaded game scene for "chest" and checks that it fills
 * its description. It then checks that Close only closes it, and that OK closes it and leaves the
 * crafting studied window current.
 */
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Start;
using Survival.Views.UIView;
using Survival.Windows;
using UnityEngine;
using Xunit;

namespace Game.Tests.Windows
{
    public class BuildStatusStoragePopupTests
    {
        [Fact]
        public void ThePopupsOkTakesThePlayerToTheCraftingWindowAndItsCloseJustCloses()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            var windows = scene.Resolve<WindowsController>();
            var view = scene.Resolve<UIGoToStatusStoragePopup>();
            var open = new OpenSignal<BuildStatusStoragePopupManager, string>(scene);

            open.Open("chest");
            Assert.IsType<BuildStatusStoragePopupManager>(windows.Current);
            Assert.False(string.IsNullOrEmpty(view.Description.text));

            Taps.Tap(view.CloseButton);
            Assert.False(windows.HasOpen<BuildStatusStoragePopupManager>());

            // The popup is opened again because Close shut the first one; the OK path needs it
            // open.
            open.Open("chest");
            Taps.Tap(view.OkButton);
            Assert.False(windows.HasOpen<BuildStatusStoragePopupManager>());
            Assert.IsType<CraftingStudiedManager>(windows.Current);
        }
    }
}
