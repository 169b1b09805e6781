/*
 * Opens the construction upgrade popup for a wall that needs two wood while the player holds one.
 * It checks that OK does nothing while wood is short and that the OK button's DisableSound flag
 * follows whether the ingredients are held. Once the second wood arrives while the popup is open,
 * OK must run OnEnough once and close the popup.
 */
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Game.Tests.Inventory;
using Start;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.UIView;
using Survival.Windows;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Windows
{
    public class ConstructionUpgradePopupTests
    {
        [Fact]
        public void TheUpgradeGoesAheadOnlyOnceThePlayerHoldsItsIngredients()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            // The bag is emptied first, so the wood put in below is all the player holds.
            Inventory.AddItemsTests.EmptyBag(host.Context.Container);
            var scene = host.Context.Container;
            var windows = scene.Resolve<WindowsController>();
            var view = scene.Resolve<UIConstructionUpgradePopup>();
            var player = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            player.Put("wood", 1);
            var upgraded = 0;

            new OpenSignal<ConstructionUpgradePopupManager, ConstructionUpgradePopupManager.Data>(scene).Open(
                new ConstructionUpgradePopupManager.Data
                {
                    Construction = "wall", OnEnough = () => upgraded++,
                    Ingredients = new[] { new Ingredient { Thing = "wood", Amount = 2 } }
                });
            // With 1 of the 2 wood held, the OK button is marked with DisableSound.
            Assert.True(view.OkButton.DisableSound);

            // One wood short: OK does nothing and the popup stays.
            Taps.Tap(view.OkButton);
            Assert.Equal(0, upgraded);
            Assert.IsType<ConstructionUpgradePopupManager>(windows.Current);

            // The second wood comes in while the popup is open: OK is ready and upgrades.
            player.Put("wood", 1);
            Assert.False(view.OkButton.DisableSound);
            Taps.Tap(view.OkButton);
            Assert.Equal(1, upgraded);
            Assert.False(windows.HasOpen<ConstructionUpgradePopupManager>());
        }
    }
}
