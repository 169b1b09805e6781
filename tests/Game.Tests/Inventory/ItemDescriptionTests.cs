using System.Linq;
using InteractableDescription.Views;
using Game.Tests.Hud;
using Start;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.Panels;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Inventory
{
    public class ItemDescriptionTests
    {
        // The shipped fish on the HUD's belt, its cell's description tapped, shows the scene's item card with the
        // food's card: its name and what it fills; tapped again, the card hides. The spear's tapped shows its item card.
        [Fact]
        public void ABeltCellTappedShowsItsThingsCardAndTappedAgainHidesIt()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            var belt = scene.Resolve<PlayerBackpacksManager>().GetBelt();
            ObjectDescription Description(string item) =>
                HpAlertTests.Field<ObjectDescription>(scene.Resolve<UIHudBeltPanel>().GetCell(belt.GetFirstIndex(item)), "_description");
            var view = Object.FindObjectsOfType<ItemDescriptionView>(true).Single();

            Taps.Tap(Description("fish"));
            var food = HpAlertTests.Field<FoodDescription>(view, "_foodDescription");
            Assert.True(food.gameObject.activeInHierarchy);
            Assert.Equal("fish", HpAlertTests.Field<Text>(food, "_title").text);
            Assert.Equal(new[] { "energy +20" }, food.Effects.Select(e => e.Text));

            Taps.Tap(Description("fish"));
            for (var i = 0; i < 30; i++)
                EngineLoop.Frame();
            Assert.False(view.gameObject.activeInHierarchy);

            Taps.Tap(Description("spear"));
            var card = HpAlertTests.Field<ItemDescription>(view, "_itemDescription");
            Assert.True(card.gameObject.activeInHierarchy);
            Assert.Equal("spear", HpAlertTests.Field<Text>(card, "_title").text);

            // A card tapped open again while it hides stays open: the hiding's end doesn't switch it off.
            Taps.Tap(Description("spear"));
            Taps.Tap(Description("fish"));
            for (var i = 0; i < 30; i++)
                EngineLoop.Frame();
            Assert.True(view.gameObject.activeInHierarchy);
        }
    }
}
