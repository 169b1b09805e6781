using Construct.Replace.Signals;
using DefaultNamespace;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.Building
{
    public class ReplaceTests
    {
        // Replace mode on, a click picks the chest, the panel's choice takes it up, the preview follows the view
        // and the next click puts the chest there (the replacer rolls it back, then moves it).
        [Fact]
        public void InReplaceModeAPlacedConstructionIsTakenUpAndMovedWhereThePreviewStands()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            container.Resolve<NewBuildSettings>().MaxDistanceForBuild = 100;
            container.Resolve<NewConstructions>().Constructions.Add(new NewConstructionsValue
                { Uid = "chest", Type = NewConstructionTypes.Ordinary, Size = new Vector3(5f, 5f, 5f), nodeSize = 15f });
            var camera = Camera.main;
            camera.transform.position = new Vector3(10f, 20f, 10f);
            camera.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            var ground = new GameObject("Ground");
            ground.transform.position = new Vector3(0f, -0.5f, 0f);
            ground.AddComponent<BoxCollider>().size = new Vector3(200f, 1f, 200f);
            Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f);
            var preview = container.Resolve<INewBuildPreview>();
            var build = container.Resolve<INewBuild>();
            var signals = container.Resolve<ReplaceSignals>();
            try
            {
                preview.Show("chest", false);
                build.Build(preview.GetPreview());
                preview.Hide();
                var chest = Assert.Single(build.GetAllBuildings()).Object;
                var from = chest.transform.position;
                chest.AddComponent<BoxCollider>();
                camera.transform.position = from + Vector3.up * 20f;

                signals.AttemptReplace();
                Input.SetMouseButton(0, true);
                EngineLoop.Frame();
                Input.SetMouseButton(0, false);
                EngineLoop.Frame();
                signals.ChooseReplace.Invoke(true);
                Assert.Empty(build.GetAllBuildings());
                camera.transform.position = new Vector3(40f, 20f, 40f);
                EngineLoop.Frame();
                var to = preview.GetPreview().Position;
                Assert.True(preview.IsPreviewRight());
                Input.SetMouseButton(0, true);
                EngineLoop.Frame();

                var moved = Assert.Single(build.GetAllBuildings());
                Assert.NotEqual(from, to);
                Assert.Equal(to, moved.Object.transform.position);
                Assert.False(ReplaceSignals.IsReplace);
                Assert.Null(preview.CurrentItemWrapper);
            }
            finally
            {
                Input.SetMouseButton(0, false);
                NewCache.AllNewBuilds.Clear();
            }
        }
    }
}
