using Acme.Gui.Signals;
using DropContainers;
using DropContainers.Models;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.UIPanels;
using Survival.Windows;
using Survival.Windows.Panels;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Inventory
{
    public class DropContainerTests
    {
        // A closed drop container opened in the backpack window: with an axe in the bag its button breaks
        // the shell with the axe (taking it) and the opening is confirmed and won at once; without one the
        // button is the video's: the opening is confirmed only once an ad has played.
        [Theory]
        [InlineData(1, "84")]
        [InlineData(0, "81")]
        public void AClosedDropContainerIsBrokenOpenWithAnAxeFromTheBag(int axes, string button)
        {
            var scene = AddItemsTests.World();
            const string axe = "{\"_list\":[{\"_uid\":\"axe\",\"StackSize\":1}]}";
            JsonUtility.FromJsonOverwrite(axe, InventoryTests.Database());
            JsonUtility.FromJsonOverwrite(axe, scene.Resolve<Items>());
            var bag = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            if (axes > 0)
                bag.Put("axe", axes);
            var drops = scene.Resolve<DropContainerManager>();
            drops.CurrentContainer = new Container { Uid = "chest" };

            new OpenSignal<BackpackManager, string>(scene).Fire(nameof(DropContainerManagerClosed));
            var view = scene.Resolve<UIDropContainerClosedPanel>();
            Assert.Equal(button, view.TextBtnBreak.text);
            view.BreakShell.onClick.Invoke();
            if (axes == 0)
            {
                Assert.False(drops.IsConfirmed);
                try
                {
                    GoogleMobileAds.Api.TestAds.Fill = true;
                    scene.Resolve<DefaultNamespace.AdvertiseShow>().Preload(Advertising.Enums.AdvertiseType.Video);
                }
                finally
                {
                    GoogleMobileAds.Api.TestAds.Fill = false;
                }
            }

            Assert.Equal(0, bag.Count("axe"));
            Assert.True(drops.IsConfirmed);
            Assert.Equal(axes > 0, drops.IsForceWin);
        }

        // An opened drop container in the backpack window: its take-all button gives the player everything
        // it holds.
        [Fact]
        public void AnOpenedDropContainerIsTakenAll()
        {
            var scene = AddItemsTests.World();
            const string wood = "{\"_list\":[{\"_uid\":\"wood\",\"StackSize\":10}]}";
            JsonUtility.FromJsonOverwrite(wood, InventoryTests.Database());
            JsonUtility.FromJsonOverwrite(wood, scene.Resolve<Items>());
            var bag = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            var drops = scene.Resolve<DropContainerManager>();
            drops.CurrentContainer = drops.Add(1, Vector3.zero, Quaternion.identity, new Survival.Controllers.ItemsForAdd("wood", 3)).Container;

            new OpenSignal<BackpackManager, string>(scene).Fire(nameof(DropContainerManagerOpened));
            scene.Resolve<UIDropContainerPanel>().TakeBtn.onClick.Invoke();

            Assert.Equal(3, bag.Count("wood"));
            Assert.Equal(0, drops.CurrentContainer.GetTotal());
        }
    }
}
