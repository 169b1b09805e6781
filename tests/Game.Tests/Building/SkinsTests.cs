using DefaultNamespace;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.Building
{
    public class SkinsTests
    {
        [Fact]
        public void ASelectedSkinIsKeptByItsUidAndAnUnselectedBuildingHasNone()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            JsonUtility.FromJsonOverwrite("{\"_res\":[{\"BuildingUid\":\"wall\",\"Values\":[{\"Id\":\"stone\"},{\"Id\":\"brick\"}]}]}",
                container.Resolve<SkinsData>());

            container.Resolve<ISkinsSelector>().Select("wall", 1);
            Assert.Equal(-1, container.Resolve<ISkinsSelector>().GetSelectedIndex("door"));

            // A new selector reads the saved selection back.
            var reloaded = container.Instantiate<SkinsSelectManager>();
            Assert.Equal("brick", reloaded.GetSelected("wall").Id);
            reloaded.Select("wall", -1);
            Assert.Null(container.Instantiate<SkinsSelectManager>().GetSelected("wall"));
        }
    }
}
