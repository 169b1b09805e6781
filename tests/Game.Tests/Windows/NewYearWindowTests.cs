/*
 * Checks that the holiday window sells its items for an item currency. The settings make wood the
 * currency, with costs 5 and 8 for the second and third buttons, and the player holds 10 wood. The
 * buttons, bought marks and info buttons are made in code and written into the view's private
 * fields before the window opens. Buying the second item takes 5 wood, swaps its button for its
 * bought mark and saves it. The third item, the skin, costs 8 with only 5 left, so nothing
 * changes. Last, the second info button opens the info popup on its own header.
 */
using System.Linq;
using System.Reflection;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Signals;
using DefaultNamespace.NewYear;
using Game.Tests.Inventory;
using Survival.Drag.PlayerBackpacks;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Windows
{
    public class NewYearWindowTests
    {
        [Fact]
        public void TheHolidayWindowShowsItsCostsAndSellsTheHookForTheCurrencyButNotTheSkinThePlayerCannotPayFor()
        {
            var scene = AddItemsTests.World();
            // The JSON overwrite only touches the fields it names: the currency item and the
            // second and third costs.
            JsonUtility.FromJsonOverwrite("{\"UidItem\":\"wood\",\"CostButton2\":5,\"CostButton3\":8}", scene.Resolve<NewYearSettings>());
            var player = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            player.Put("wood", 10);
            // The window's three item buttons and their bought marks, as its prefab holds them.
            var view = scene.Resolve<NewYearWindowView>();
            var buttons = Enumerable.Range(0, 3).Select(i => new GameObject("Buy" + i).AddComponent<UISimpleButton>()).ToArray();
            var bought = Enumerable.Range(0, 3).Select(i => new GameObject("Bought" + i)).ToArray();
            // A local helper that writes one of the view's private fields by reflection.
            void Set(string field, object value) => typeof(NewYearWindowView).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view, value);
            Set("_buttons", buttons);
            Set("_purchasedButtons", bought);
            var info = new[] { new GameObject("Info0").AddComponent<UISimpleButton>(), new GameObject("Info1").AddComponent<UISimpleButton>() };
            Set("_infoButtons", info);

            // The fields must be set before Open, as opening the window works with them.
            new OpenSignal<NewYearWindowManager>(scene).Open();
            Assert.True(scene.Resolve<NewYearWindowManager>().IsShown);
            Assert.Equal("5", ((UnityEngine.UI.Text)typeof(NewYearWindowView).GetField("_textCostButton2", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).text);

            // The second button costs CostButton2, 5 wood, so 10 wood becomes 5.
            buttons[1].OnButton();
            Assert.Equal(5, player.Count("wood"));
            Assert.False(buttons[1].gameObject.activeSelf);
            Assert.True(bought[1].activeSelf);
            // The saved purchase flags record the bought item at index 1.
            Assert.True(scene.Resolve<IDataService>().Get<PurchasedNewYearItems>(DefaultNamespace.NewYear.Constants.SAVE_KEY).Items[1]);

            // Eight wood for the skin, five held: nothing is taken or bought.
            buttons[2].OnButton();
            Assert.Equal(5, player.Count("wood"));
            Assert.True(buttons[2].gameObject.activeSelf);
            // The skin's flag stays false, as the player never paid for it.
            Assert.False(NewYearSkinInitializer.NewYearSkin);

            // The second info button opens the popup on the second item's header.
            var headers = Enumerable.Range(0, 2).Select(i => new GameObject("Header" + i)).ToArray();
            var popup = scene.Resolve<DefaultNamespace.NewYear.InfoPop.NewYearInfoWindowView>();
            // The headers are kept for the check; images and descriptions get two fresh objects
            // each, one per info button.
            foreach (var field in new[] { "_headers", "_images", "_decriptions" })
                typeof(DefaultNamespace.NewYear.InfoPop.NewYearInfoWindowView).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(popup, field == "_headers" ? headers : new[] { new GameObject(), new GameObject() });
            info[1].OnButton();
            Assert.True(scene.Resolve<DefaultNamespace.NewYear.InfoPop.NewYearInfoWindowManager>().IsShown);
            // Info button 1 activates header 1 only, so the first header stays inactive.
            Assert.Equal(new[] { false, true }, headers.Select(h => h.activeSelf));
        }
    }
}
