/*
 * Checks that the backpack info panel reacts to an UpgradeBackpack fired through the windows
 * controller only while its window is open. Before opening, the price stays empty; while open, it
 * shows "0"; after closing, a cleared price stays cleared.
 */
using Acme.Gui.Controllers;
using Game.Tests.Inventory;
using Survival.Signals;
using Survival.Views.UIPanels;
using Survival.Windows.Panels;
using Xunit;

namespace Game.Tests.Windows
{
    public class BackpackInfoTests
    {
        [Fact]
        public void TheOpenBackpackInfoHearsTheUpgradeFiredAndStopsHearingOnceClosed()
        {
            var scene = AddItemsTests.World();
            var windows = scene.Resolve<WindowsController>();
            var view = scene.Resolve<UIBackpackInfoPanel>();
            windows.Fire(new UpgradeBackpack());
            Assert.True(string.IsNullOrEmpty(view.priceText.text));

            windows.Open<BackpackInfoManager>();
            windows.Fire(new UpgradeBackpack());
            Assert.Equal("0", view.priceText.text);

            windows.Close<BackpackInfoManager>();
            // The price is cleared by hand, so the "0" left from the open phase cannot hide a
            // handler that still runs.
            view.priceText.text = "";
            windows.Fire(new UpgradeBackpack());
            Assert.Equal("", view.priceText.text);
        }
    }
}
