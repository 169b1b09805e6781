using System.Linq;
using System.Reflection;
using Game.Tests.Inventory;
using InteractableDescription.Views.Helpers;
using Survival.Scales.UI.InCraft;
using Survival.Weapon.Models;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Crafting
{
    public class RecipeEffectsTests
    {
        // A sword of 10 damage and 60 durability; anything else gets the fist's rows (no damage of its own).
        const string Things = "{\"_list\":[{\"_uid\":\"sword\",\"Durability\":60},{\"_uid\":\"stone\"}]}";
        const string Weapons = "{\"_weapons\":[{\"Uid\":\"sword\",\"ToolType\":1,\"Durability\":60,\"_maxDamage\":10},{\"Uid\":\"fist\",\"_maxDamage\":2}]}";

        static string[] Rows(EffectsInCraftView view) => view.GetComponentsInChildren<EffectInfoView>(true)
            .Where(row => row.gameObject.activeSelf)
            .Select(row => ((Text)typeof(EffectInfoView).GetField("_valueText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(row)).text)
            .ToArray();

        [Fact]
        public void AWornSwordShowsItsDamageLessItsWearUnlessInHandAndAnythingElseGetsTheFistsRows()
        {
            var container = AddItemsTests.World();
            JsonUtility.FromJsonOverwrite(Things, container.Resolve<Items>());
            var weapons = container.Resolve<WeaponModels>();
            JsonUtility.FromJsonOverwrite(Weapons, weapons);
            var panel = new GameObject("effects");
            for (var i = 0; i < 3; i++)
            {
                var row = new GameObject("row").AddComponent<EffectInfoView>();
                Placeholders.Fill(row);
                row.transform.SetParent(panel.transform);
            }
            var view = panel.AddComponent<EffectsInCraftView>();
            container.Inject(view);

            view.Set("sword"); // 60 of 120: half its damage
            Assert.Equal(new[] { "5", "60" }, Rows(view));
            weapons.WeaponsInHand.Add("sword");
            view.Set("sword");
            Assert.Equal(new[] { "10", "60%" }, Rows(view));
            view.Set("stone");
            Assert.Equal(new[] { "0", "0" }, Rows(view));
        }
    }
}
