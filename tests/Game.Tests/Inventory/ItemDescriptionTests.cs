using System.Linq;
using InteractableDescription.Managers;
using InteractableDescription.Signals;
using InteractableDescription.Views;
using Start;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.Panels;
using Things.Models;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Inventory
{
    public class ItemDescriptionTests
    {
        // A thing picked in the HUD's belt shows its card as its description is asked: food's card with its
        // name, its text and what it fills.
        [Fact]
        public void APickedThingsDescriptionShowsItsCard()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            const string things = "{\"_list\":[{\"_uid\":\"fish\",\"Icon\":\"fish\",\"Kind\":\"Food\",\"StackSize\":10,\"Description\":\"A fish\",\"OnConsume\":{\"Hunger\":20,\"Thirst\":0}}]}";
            JsonUtility.FromJsonOverwrite(things, InventoryTests.Database());
            JsonUtility.FromJsonOverwrite(things, scene.Resolve<Items>());
            var belt = scene.Resolve<PlayerBackpacksManager>().GetBelt();
            belt.Put("fish");
            scene.Resolve<UIHudBeltPanel>().GetCell(belt.GetFirstIndex("fish")).Button.onClick.Invoke();
            // The card's prefab lays it out by its grower (prefabs aren't here).
            var prefab = Resources.Load<ItemDescriptionView>("Prefabs/Description/ItemDescription");
            prefab.GetComponentInChildren<FoodDescription>(true).gameObject.AddComponent<DescriptionGrower>();
            var view = scene.InstantiatePrefabForComponent<ItemDescriptionView>(prefab);
            var holder = new GameObject("cell", typeof(RectTransform));
            var obj = new GameObject("fish").AddComponent<LinkObjectDescription>();
            obj.transform.SetParent(holder.transform);

            scene.Resolve<ItemDescriptionManager>().Show(obj, view);

            var card = view.GetComponentInChildren<FoodDescription>(true);
            Assert.True(card.gameObject.activeSelf);
            Assert.Equal(new[] { ("energy +20", "fish") }, card.Effects.Select(e => (e.Text, e.Icon)));
            var texts = card.GetComponentsInChildren<Text>(true).Select(t => t.text).ToList();
            Assert.Contains("fish", texts);
            Assert.Contains("A fish", texts);
            // The scene's description manager switches the shown card's manager off as descriptions hide.
            Assert.True(scene.Resolve<ItemDescriptionManager>().IsActive);
            scene.Resolve<DescriptionHide>().Fire(obj);
            Assert.False(scene.Resolve<ItemDescriptionManager>().IsActive);
        }
    }
}
