/*
 * Stores skin purchases and selections and reads them back with new manager instances. Skins data
 * gives the "wall" building two skins, "stone" at index 0 and "brick" at index 1.
 */
using DefaultNamespace;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.Building
{
    public class SkinsTests
    {
        [Fact]
        public void ABoughtSkinIsKeptAndASelectedOneByItsUidAndAnUnselectedBuildingHasNone()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            JsonUtility.FromJsonOverwrite("{\"_res\":[{\"BuildingUid\":\"wall\",\"Values\":[{\"Id\":\"stone\"},{\"Id\":\"brick\"}]}]}",
                container.Resolve<SkinsData>());

            var bought = container.Resolve<ISkinBuy>();
            bought.SetBought("wall", "brick");
            // A purchase is kept per building: "brick" bought for wall is not bought for door.
            Assert.False(bought.IsBought("door", "brick"));
            container.Resolve<ISkinsSelector>().Select("wall", 1);
            // A building that has never had a selection reports index -1.
            Assert.Equal(-1, container.Resolve<ISkinsSelector>().GetSelectedIndex("door"));

            // A new buyer and a new selector read the saved purchase and selection back.
            Assert.Equal(new[] { "brick" }, container.Instantiate<SkinsBuyManager>().GetBoughtSkins("wall"));
            var reloaded = container.Instantiate<SkinsSelectManager>();
            Assert.Equal("brick", reloaded.GetSelected("wall").Id);
            // Selecting -1 clears the choice, and a fresh selector then returns null for wall.
            reloaded.Select("wall", -1);
            Assert.Null(container.Instantiate<SkinsSelectManager>().GetSelected("wall"));
        }
    }
}
