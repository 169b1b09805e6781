using System.Linq;
using Game.Tests.Hud;
using InteractableDescription.Managers;
using InteractableDescription.Views;
using Start;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.Panels;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Inventory
{
    public class ItemDescriptionTests
    {
        // The shipped fish on the HUD's belt, its cell tapped, shows the scene's item card with the food's card: its
        // name and what it fills; tapped again, the card's manager is switched off.
        [Fact]
        public void ABeltCellTappedShowsItsThingsCard()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            var belt = scene.Resolve<PlayerBackpacksManager>().GetBelt();
            var cell = scene.Resolve<UIHudBeltPanel>().GetCell(belt.GetFirstIndex("fish"));
            var description = HpAlertTests.Field<ObjectDescription>(cell, "_description");

            void Tap()
            {
                ExecuteEvents.Execute(description.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerDownHandler);
                cell.Button.onClick.Invoke();
            }

            Tap();

            var view = Object.FindObjectsOfType<ItemDescriptionView>().Single();
            var card = HpAlertTests.Field<FoodDescription>(view, "_foodDescription");
            Assert.True(card.gameObject.activeInHierarchy);
            Assert.Equal("fish", HpAlertTests.Field<Text>(card, "_title").text);
            Assert.Equal(new[] { "energy +20" }, card.Effects.Select(e => e.Text));
            var manager = scene.Resolve<ItemDescriptionManager>();
            Assert.True(manager.IsActive);
            Tap();
            Assert.False(manager.IsActive);
        }
    }
}
