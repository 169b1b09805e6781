/*
 * Opens a bonfire station set up in code and presses its cook button. Each case first fills the
 * player's backpack with what one recipe consumes. The case with no room also fills the bonfire's
 * columns and the player's stone stack. It then compares the player's wood and stone after
 * cooking. The panel's result display and its cook button are private, so they are reached by
 * reflection. A final step marks a slot as cooking and checks that the same button then shows the
 * timer.
 */
using System.Collections.Generic;
using System.Linq;
using Game.Tests.Inventory;
using Survival.Components;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Signals;
using Survival.Views.UIPanels;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Crafting
{
    public class BonfireTests
    {
        // A bonfire (stones from a wood of fuel and two stones) opened shows its panel; its cook button
        // cooks the recipe laid out: the fuel and the stones are taken from the player, who gets a stone.
        // With no room left (the bonfire's columns and the player's backpack full) it cooks nothing.
        [Theory]
        [InlineData(false, 0)]
        [InlineData(true, 1)]
        public void TheBonfireCooksItsRecipeFromTheFuelAndResourcesTaken(bool full, int wood)
        {
            // A world container with the inventory services; the station list and manager come
            // from it.
            var container = AddItemsTests.World();
            // One recipe that consumes 1 wood and 2 stone; with no upgrades or entries, only this
            // recipe can be laid out.
            var station = new Station
            {
                Uid = "bonfire", Kind = "bonfire", Upgrades = new StationUpgrade[0], Entries = new LongEntry[0],
                Recipes = new[] { new StationRecipe { Uid = "stone", Duration = 10,
                    Consume = new[] { new Ingredient { Thing = "wood", Amount = 1 }, new Ingredient { Thing = "stone", Amount = 2 } },
                    Result = new[] { new Ingredient { Thing = "stone", Amount = 2 } } } }
            };
            // Links the recipe's thing ids to the item database before the station is listed.
            station.Inject(InventoryTests.Database());
            container.Resolve<Stations>().List = new List<Station> { station };
            var component = new GameObject("Bonfire").AddComponent<UIStationComponent>();
            // The station id is a private serialized field, so it is written through JsonUtility
            // instead of a setter.
            JsonUtility.FromJsonOverwrite("{\"_station\":\"bonfire\"}", component);
            container.Resolve<StationManager>().Add(component, Vector3.zero);
            var player = container.Resolve<PlayerBackpacksManager>().PlayerContainer;
            player.Put("wood", 1);
            player.Put("stone", 2);
            var view = container.Resolve<UIStationBonfirePanel>();
            // Both arrays get the same five images, so the panel has a frame and a fill image for
            // each of five slots.
            view.SlotFill = view.Frames = Enumerable.Range(0, 5).Select(_ => new GameObject().AddComponent<Image>()).ToArray();

            if (full)
            {
                var columns = container.Resolve<Survival.Widgets.DragInventoryManagerExtendable>().Inventories;
                // The bonfire's column keys pair the inventory with a column index, -1 and 0 here,
                // and the column type; 20 wood in each leaves no room.
                columns[view.Inventory, (-1, typeof(Survival.Widgets.ItemsColumn))].Put("wood", 20);
                columns[view.Inventory, (0, typeof(Survival.Widgets.ItemsColumn))].Put("wood", 20);
                player.Put("stone", 1000);
            }
            // When full, the expected stone count is the stack as it stands now, since cooking
            // must change nothing. Otherwise it is the 1 stone left after the 2 are taken.
            var stones = full ? player.Cells.Where(c => c.Contains("stone")).Sum(c => c.Quantity) : 1;

            // Opening by uid activates the panel and makes this bonfire the manager's Opened
            // station, which the last step writes to.
            container.Resolve<OpenStation>().Invoke("bonfire");
            Assert.True(view.gameObject.activeSelf);
            // GetField finds only fields of the exact type named, so each lookup names the type
            // that declares the private field.
            var display = typeof(UIStationBonfirePanel).GetField("_resultDisplay", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
            var cook = (Survival.Widgets.UI.Button.UISimpleButton)display.GetType().GetField("_cook", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(display);
            cook.Clicked();

            // Case (false, 0): the one wood is consumed. Case (true, 1): the wood stays.
            Assert.Equal(wood, player.Cells.Where(c => c.Contains("wood")).Sum(c => c.Quantity));
            Assert.Equal(stones, player.Cells.Where(c => c.Contains("stone")).Sum(c => c.Quantity));

            // A slot cooking: the cook button pressed shows the bonfire's timer.
            container.Resolve<StationManager>().Opened.Data.Cells("Condition", view.SlotStrings.Length)[1].Key = "InProgress";
            // Pressing again with slot 1 in the "InProgress" condition shows the timer rather than
            // cooking.
            cook.Clicked();
            Assert.True(view.Timer.activeSelf);
        }
    }
}
