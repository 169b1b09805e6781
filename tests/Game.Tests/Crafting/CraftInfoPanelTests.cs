using System.Linq;
using Acme.Gui.Controllers;
using Game.Tests.Hud;
using Survival.Drag.PlayerBackpacks;
using Survival.Views;
using Survival.Views.Panels;
using Survival.Views.UIView;
using Survival.Widgets;
using Survival.Widgets.Craft;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenject;

namespace Game.Tests.Crafting
{
    public class CraftInfoPanelTests
    {
        // The HUD's crafting button tapped opens the craft window on the shipped recipes.
        private static DiContainer CraftWindow(int wood, int stone)
        {
            var scene = HudControlsTests.SceneWithActionButtons();
            var bag = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            bag.Put("wood", wood);
            bag.Put("stone", stone);
            Taps.Tap(HpAlertTests.Field<UISimpleButton>(scene.Resolve<UIHudControlsPanel>(), "_craftingButton"));
            return scene;
        }

        private static void TapRecipe(DiContainer scene, string name) =>
            Taps.Tap(scene.Resolve<UIRecipesPanel>().GetComponentsInChildren<UIRecipeSlot>()
                .Single(slot => HpAlertTests.Field<Text>(slot, "_name").text == name));

        // The axe's slot tapped shows it in the info panel, whose craft button makes an axe from the bag's wood and
        // stone (the panel waits for the end of the craft); a second is refused, a stone short. The spear's slot then
        // tapped, the bag holding its wood and stone, its craft button makes a spear.
        [Fact]
        public void ARecipePickedInTheCraftWindowIsCraftedWhileTheBagHoldsItsIngredientsAfterARefusedOneToo()
        {
            var scene = CraftWindow(7, 3);
            var bag = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            var info = scene.Resolve<UICraftInfoPanel>();
            var craft = HpAlertTests.Field<UICraftButton>(info, "_craftButton");
            var spears = bag.Count("spear");

            TapRecipe(scene, "axe_name");
            Assert.Equal("axe", HpAlertTests.Field<Text>(info, "_description").text);
            for (var i = 0; i < 2; i++)
            {
                Taps.Tap(craft);
                EngineLoop.Frame();
            }
            Assert.Equal((1, 4, 1), (bag.Count("axe"), bag.Count("wood"), bag.Count("stone")));

            TapRecipe(scene, "spear_name");
            Taps.Tap(craft);
            EngineLoop.Frame();
            Assert.Equal((spears + 1, 0, 0), (bag.Count("spear"), bag.Count("wood"), bag.Count("stone")));
        }

        // With nothing craftable a recipe tapped closes no window; the window's close button closes it alone, the HUD
        // staying.
        [Fact]
        public void TheCraftWindowsCloseButtonClosesItAndARecipeTappedWithAnEmptyBagClosesNothing()
        {
            var scene = CraftWindow(0, 0);
            var windows = scene.Resolve<WindowsController>();

            TapRecipe(scene, "axe_name");
            Assert.True(windows.HasOpen<CraftingStudiedManager>());

            Taps.Tap(HpAlertTests.Field<UISimpleButton>(scene.Resolve<UICraftingView>(), "_close"));
            Assert.False(windows.HasOpen<CraftingStudiedManager>());
            Assert.IsType<HudPanelManager>(windows.Current);
        }
    }
}
