using Construct.Model;
using DefaultNamespace;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using Survival.Signals;
using Survival.Views.UIView;
using UnityEngine;
using Xunit;

namespace Game.Tests.Building
{
    public class BuildActivityTests
    {
        // A chest's place search (as a crafted building starts it) previews it where the view looks; on a free spot the HUD's action button is the Build
        // activity's (the hammer's) and builds it there, ending the activity; a second chest there is refused by its own button.
        [Fact]
        public void TheBuildActivityBuildsAPreviewedConstructionOnAFreeSpotOnly()
        {
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            scene.Resolve<NewBuildSettings>().MaxDistanceForBuild = 100;
            scene.Resolve<NewConstructions>().Constructions.Add(new NewConstructionsValue
                { Uid = "chest", Type = NewConstructionTypes.Ordinary, Size = new Vector3(5f, 5f, 5f), nodeSize = 15f });
            Camera.main.transform.position = new Vector3(10f, 20f, 10f);
            Camera.main.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            new GameObject("Ground").AddComponent<BoxCollider>().size = new Vector3(100f, 0f, 100f);
            var find = scene.Resolve<FindConstructionPlace>();
            var build = scene.Resolve<INewBuild>();
            var view = scene.Resolve<UIHudControlsPanel>();
            try
            {
                find.Action(new Construction { Uid = "chest" }, null, null);
                EngineLoop.Frame();
                Taps.Tap(view.ButtonsArray[0]);
                EngineLoop.Frame();

                var placed = Assert.Single(build.GetAllBuildings());
                Assert.Equal(new Vector3(17.5f, 0f, 17.5f), placed.Object.transform.position);
                Assert.True(scene.Resolve<NewBuildProxyBuilder>()._constructionView == null);

                find.Action(new Construction { Uid = "chest" }, null, null);
                EngineLoop.Frame();
                Taps.Tap(view.ButtonsArray[0]);
                Taps.Tap(view.ButtonsArray[3]);
                Assert.Single(build.GetAllBuildings());
            }
            finally
            {
                NewCache.AllNewBuilds.Clear();
            }
        }
    }
}
