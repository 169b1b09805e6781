using Acme.Gui.Signals;
using DropContainers;
using DropContainers.Models;
using Start;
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
        // button is the video's.
        [Theory]
        [InlineData(1, "84", 0)]
        [InlineData(0, "81", 0)]
        public void AClosedDropContainerIsBrokenOpenWithAnAxeFromTheBag(int axes, string button, int left)
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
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

            Assert.Equal(left, bag.Count("axe"));
            Assert.True(drops.IsConfirmed && drops.IsForceWin);
        }
    }
}
