using System.Linq;
using DefaultNamespace;
using DefaultNamespace.Data;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.Panels;
using Survival.Views.UIView;
using Survival.Widgets;
using Survival.Widgets.Craft;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Field = Game.Tests.Hud.HpAlertTests;

namespace Game.Tests.Building
{
    public class BuildActivityTests
    {
        // A bonfire crafted in the craft window and put on the belt (no control moves a thing there: the backpack window
        // shows the backpack's cells only): its belt cell tapped starts the search of its place, previewed where the view
        // meets the sand; the HUD's body button (the Build activity's) builds it where the preview stands, using it up; a second
        // one previewed on its spot is refused; replace mode (the HUD's replace button) takes a click on it and selects it,
        // and the button tapped again leaves the mode.
        [Fact]
        public void ACraftedBonfireOnTheBeltIsBuiltWhereItsPreviewStandsAndReplaceModesClickSelectsIt()
        {
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            var backpacks = scene.Resolve<PlayerBackpacksManager>();
            backpacks.PlayerContainer.Put("wood", 5);
            backpacks.PlayerContainer.Put("stone", 3);
            var hud = scene.Resolve<UIHudControlsPanel>();
            var build = scene.Resolve<INewBuild>();
            try
            {
                Taps.Tap(Field.Field<UISimpleButton>(hud, "_craftingButton"));
                Taps.Tap(scene.Resolve<UIRecipesPanel>().GetComponentsInChildren<UIRecipeSlot>()
                    .Single(slot => Field.Field<Text>(slot, "_name").text == "bonfire_name"));
                Taps.Tap(Field.Field<UICraftButton>(scene.Resolve<UICraftInfoPanel>(), "_craftButton"));
                EngineLoop.Frame();
                Assert.True(backpacks.PlayerContainer.Remove("bonfire", 1));
                var belt = backpacks.GetBelt();
                belt.Put(1, "bonfire", 1);
                EngineLoop.Frame();
                Assert.Empty(build.GetAllBuildings());

                var cell = scene.Resolve<UIHudBeltPanel>().GetCell(1);
                Taps.Tap(cell.Button);
                EngineLoop.Frame();
                var preview = scene.Resolve<INewBuildPreview>().Preview.position;
                Assert.Equal(0f, preview.y);
                Taps.Tap(hud.ButtonsArray[3]);
                EngineLoop.Frame();

                var bonfire = Assert.Single(build.GetAllBuildings()).Object;
                Assert.Equal("bonfire", NewCache.AllNewBuilds[bonfire].Uid);
                Assert.Equal(preview, bonfire.transform.position);
                Assert.True(scene.Resolve<NewBuildProxyBuilder>()._constructionView == null);
                Assert.Equal(0, belt.Count("bonfire"));

                belt.Put(1, "bonfire", 1);
                Taps.Tap(cell.Button);
                EngineLoop.Frame();
                Taps.Tap(hud.ButtonsArray[3]);
                EngineLoop.Frame();
                Assert.Single(build.GetAllBuildings());
                Assert.Equal(1, belt.Count("bonfire"));

                var replace = Field.Field<UISimpleButton>(hud, "_replaceButton");
                Taps.Tap(replace);
                Input.mousePosition = Camera.main.WorldToScreenPoint(bonfire.transform.position + Vector3.up * 0.5f);
                Input.SetMouseButton(0, true);
                EngineLoop.Frame();
                Input.SetMouseButton(0, false);
                EngineLoop.Frame();
                Assert.Same(bonfire, scene.Resolve<INewBuildReplacer>().Selected());
                Taps.Tap(replace);
                Assert.False(Construct.Replace.Signals.ReplaceSignals.IsReplace);
            }
            finally
            {
                Input.SetMouseButton(0, false);
                NewCache.AllNewBuilds.Clear();
            }
        }
    }
}
