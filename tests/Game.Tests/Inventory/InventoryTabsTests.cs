/*
 * Checks the third-inventory purchase end to end. The test resolves the player data, the list of
 * added inventories and the tab switcher, then reads the popup's private buy button by reflection.
 * It taps the button twice with different dublon balances. The first try, with too few dublons,
 * must change nothing. The second must charge the price and add the third inventory after the
 * second.
 */
using System.Reflection;
using Survival.Controllers;
using Survival.Drag.InventoryTabSwitcher;
using Survival.Drag.PlayerBackpacks;
using Survival.Widgets.UI.Button;
using Xunit;

namespace Game.Tests.Inventory
{
    public class InventoryTabsTests
    {
        [Fact]
        public void TheThirdInventoryIsSoldInItsPopupForDublonsAndUnlockedOnlyWhenPaid()
        {
            var scene = AddItemsTests.World();
            var player = scene.Resolve<PlayerManager>().GetPlayerJson();
            var added = scene.Resolve<AddInventory>();
            var tabs = scene.Resolve<InventoryTabSwitcherManager>();
            // _buyButton is private, so it is read by reflection from the window instance the
            // scene resolves; renaming that field breaks this line only when the test runs.
            var buy = (UISimpleButton)typeof(InventoryTabOpenWindow).GetField("_buyButton", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(scene.Resolve<InventoryTabOpenWindow>());

            player.Dublon = 60;
            // The switcher's purchase call comes first and the popup's button tap second; the
            // assertions check only the state after the tap.
            tabs.BuyThirdInventory();
            Taps.Tap(buy);
            // With 60 dublons the purchase must not go through: the balance and the level (1) stay
            // as they were.
            Assert.Equal((60, 1), (player.Dublon, added.CurrentLevel()));

            player.Dublon = 130;
            tabs.BuyThirdInventory();
            Taps.Tap(buy);
            // 130 − 100 leaves 30 and the level rises to 2, so the price the test expects is 100
            // dublons.
            Assert.Equal((30, 2), (player.Dublon, added.CurrentLevel()));
            Assert.Equal(new[] { tabs.InventoryTwoUid, tabs.InventoryThreeUid }, added.AddInventoryUids);
        }
    }
}
