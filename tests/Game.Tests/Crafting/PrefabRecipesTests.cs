/*
 * Loads the game scene and replaces the Items spreadsheet with three entries built in code. It
 * then adds three recipe slots under the recipes panel's private container. Prefab builds an item
 * prefab: a child ArchetypeController whose uid and key are set through JSON, plus one
 * FactoryIngredients for each visibility flag. After RecipesManager listens and a slot is clicked,
 * each slot's factory lists the recipes it was given.
 */
using System.Linq;
using System.Reflection;
using Start;
using Survival.Views.Panels;
using Survival.Widgets;
using Survival.Windows.Panels;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Crafting
{
    public class PrefabRecipesTests
    {
        [Fact]
        public void TheRecipesPanelReadsEachItemsPrefabsVisibleIngredientSetsAndShowsTheOnePicked()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            // The middle entry has no prefab, and no recipe comes of it.
            Resources.Load<SpreadsheetItems>("Spreadsheets/Items").Items = new[]
            {
                new SpreadsheetItem { Prefab = Prefab("axe", 2, true, false) }, new SpreadsheetItem(), new SpreadsheetItem { Prefab = Prefab("rope", 1, true) }
            };
            var list = (Transform)typeof(UIRecipesPanel).GetField("_recipesContainer", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(container.Resolve<UIRecipesPanel>());
            var slots = Enumerable.Range(0, 3).Select(i =>
            {
                var slot = new GameObject("slot").AddComponent<UIRecipeSlot>();
                Placeholders.Fill(slot);
                slot.transform.SetParent(list);
                return slot;
            }).ToArray();

            container.Resolve<RecipesManager>().Listen();
            // By the archetype's key: rope, then axe (its hidden set gives none); the third slot is picked.
            slots[1].OnPointerClick(null);

            Assert.Equal(new[] { "axe" }, slots[0].Factory.Recipes.Select(x => x.Uid));
            Assert.Equal(new[] { "rope", "axe" }, slots[1].Factory.Recipes.Select(x => x.Uid));
        }

        private static GameObject Prefab(string uid, int key, params bool[] visible)
        {
            var prefab = new GameObject(uid);
            var archetype = new GameObject("archetype").AddComponent<ArchetypeController>();
            // The uid and key are spliced into JSON for the archetype's private _item; rope's key
            // 1 comes before axe's key 2.
            JsonUtility.FromJsonOverwrite("{\"_item\":{\"Uid\":\"" + uid + "\",\"Key\":" + key + "}}", archetype);
            archetype.transform.SetParent(prefab.transform);
            foreach (var shown in visible)
            {
                // Each flag adds one more FactoryIngredients to the same prefab, so axe gets one
                // visible set and one hidden set, while rope gets a single visible set, all with
                // empty ingredients.
                var set = prefab.AddComponent<FactoryIngredients>();
                set.IsVisible = shown;
                set.Ingrediets = new ProviderReference { Items = new Ingredient[0] };
            }
            return prefab;
        }
    }
}
