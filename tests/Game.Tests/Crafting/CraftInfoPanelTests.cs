using System.Linq;
using Game.Tests.Hud;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.Panels;
using Survival.Views.UIView;
using Survival.Widgets;
using Survival.Widgets.Craft;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Crafting
{
    public class CraftInfoPanelTests
    {
        // The HUD's crafting button opens the craft window on the shipped recipes: the axe's slot tapped shows it in the
        // info panel, whose craft button makes an axe from the bag's wood and stone, twice (the panel waits for the end of
        // the first); a third is refused, a stone short.
        [Fact]
        public void ARecipePickedInTheCraftWindowIsCraftedWhileTheBagHoldsItsIngredients()
        {
            var scene = HudControlsTests.SceneWithActionButtons();
            var bag = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            bag.Put("wood", 7);
            bag.Put("stone", 5);
            var logged = Debug.Lines.Count;
            HpAlertTests.Field<UISimpleButton>(scene.Resolve<UIHudControlsPanel>(), "_craftingButton").OnClick();

            scene.Resolve<UIRecipesPanel>().GetComponentsInChildren<UIRecipeSlot>()
                .Single(slot => HpAlertTests.Field<Text>(slot, "_name").text == "axe_name").OnPointerClick(new PointerEventData(EventSystem.current));
            var info = scene.Resolve<UICraftInfoPanel>();
            Assert.Equal("axe", HpAlertTests.Field<Text>(info, "_description").text);
            var craft = HpAlertTests.Field<UICraftButton>(info, "_craftButton");
            for (var i = 0; i < 3; i++)
            {
                craft.OnClick();
                EngineLoop.Frame();
            }

            Assert.Equal((2, 1, 1), (bag.Count("axe"), bag.Count("wood"), bag.Count("stone")));
            Assert.DoesNotContain(Debug.Lines.Skip(logged), line => line.StartsWith("Exception"));
        }
    }
}
