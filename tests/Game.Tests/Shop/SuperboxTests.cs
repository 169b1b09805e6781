using System.Collections.Generic;
using System.Linq;
using DropContainers.Resource;
using Start;
using Survival.Drag.PlayerBackpacks;
using Survival.Signals;
using Survival.Views;
using Survival.Windows;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Shop
{
    public class SuperboxTests : System.IDisposable
    {
        private readonly List<(Object Asset, string Json)> _kept = new List<(Object, string)>();

        private T Keep<T>(T asset) where T : Object
        {
            _kept.Add((asset, JsonUtility.ToJson(asset)));
            return asset;
        }

        public void Dispose() => Enumerable.Reverse(_kept).ToList().ForEach(k => JsonUtility.FromJsonOverwrite(k.Json, k.Asset));

        [Fact]
        public void ASuperboxOpensOnlyWithAKeyAndItsRouletteGivesThePrizeIntoTheBackpack()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load("GameScene");
            Inventory.AddItemsTests.EmptyBag(host.Context.Container);
            var scene = host.Context.Container;
            foreach (var items in new[] { scene.Resolve<Items>(), Items.Instance })
                JsonUtility.FromJsonOverwrite("{\"_list\":[{\"_uid\":\"Key\"},{\"_uid\":\"wood\",\"StackSize\":20}]}", Keep(items));
            var data = Keep(scene.Resolve<DropContainersData>());
            JsonUtility.FromJsonOverwrite("{\"_containers\":[{\"Uid\":\"SuperBox\",\"Content\":{\"DropByTypes\":[{\"Items\":[{\"Name\":\"wood\",\"Chance\":1,\"Min\":3,\"Max\":3}]}]}}]}", data);
            var backpack = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            var superbox = scene.Resolve<SuperboxManager>();
            var view = scene.Resolve<SuperboxWindow>();
            superbox.Open(new SuperboxManagerBase.SuperboxWindowValue());
            superbox.Show();

            view.BtnOpen.onClick.Invoke();
            Assert.True(data.ShowTry);
            Assert.False(scene.Resolve<SuperboxReceivePrizeManager>().IsShown);

            data.ShowTry = false;
            scene.Resolve<AddItemGroup>().Sender().AddItem("Key", 1).Send();
            view.BtnOpen.onClick.Invoke();
            for (var i = 0; i < 60; i++)
                EngineLoop.Frame();
            Assert.Equal((0, 3), (backpack.Count("Key"), backpack.Count("wood")));
        }
    }
}
