/*
 * Previews a construction from the scene's camera and builds it, then previews again at the same
 * spot. The chest's size and node size, a ground collider and a downward camera give the preview a
 * fixed position, (17.5, 0, 17.5). After building there, GetAllBuildings holds exactly that one
 * chest at that position. A new preview of the same construction is then refused because the spot
 * is taken. The static NewCache is cleared in the finally block.
 */
using DefaultNamespace;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.Building
{
    public class PlacementTests
    {
        [Fact]
        public void AConstructionIsPreviewedAndPlacedOnAFreeSpotAndRefusedOnAnOccupiedOne()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            // A build distance of 100 keeps the ground under the camera within reach of the
            // preview.
            container.Resolve<NewBuildSettings>().MaxDistanceForBuild = 100;
            container.Resolve<NewConstructions>().Constructions.Add(new NewConstructionsValue
                { Uid = "chest", Type = NewConstructionTypes.Ordinary, Size = new Vector3(5f, 5f, 5f), nodeSize = 15f });
            // The scene's camera: its view's centre looks straight down at the ground from above (10, 0, 10).
            var camera = Camera.main;
            camera.transform.position = new Vector3(10f, 20f, 10f);
            camera.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            var ground = new GameObject("Ground");
            ground.transform.position = new Vector3(0f, -0.5f, 0f);
            ground.AddComponent<BoxCollider>().size = new Vector3(100f, 1f, 100f);
            var preview = container.Resolve<INewBuildPreview>();
            var build = container.Resolve<INewBuild>();
            try
            {
                preview.Show("chest", false);
                Assert.True(preview.IsPreviewRight());
                var value = preview.GetPreview();
                // The preview is asserted at (17.5, 0, 17.5) for this chest's size and node size,
                // and the built object ends up at exactly this position.
                Assert.Equal(new Vector3(17.5f, 0f, 17.5f), value.Position);
                build.Build(value);
                preview.Hide();

                var placed = Assert.Single(build.GetAllBuildings());
                Assert.Equal("chest", placed.Value.Uid);
                Assert.Equal(value.Position, placed.Object.transform.position);

                // The same construction previewed again lands on the chest just built, so
                // IsPreviewRight is false.
                preview.Show("chest", false);
                Assert.False(preview.IsPreviewRight());
            }
            finally
            {
                NewCache.AllNewBuilds.Clear();
            }
        }
    }
}
