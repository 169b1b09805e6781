using System.Reflection;
using Observer;
using Observer.Models;
using Survival.Widgets;
using Survival.Windows;
using UnityEngine;
using Xunit;

namespace Game.Tests.Inventory
{
    public class DragItemTests
    {
        [Fact]
        public void TheDraggedIconShowsOnlyWhileTheScreenIsInDragState()
        {
            var observers = new ObserverManager();
            var canvas = new GameObject("Canvas");
            var panel = new GameObject("Panel");
            panel.transform.SetParent(canvas.transform);
            var host = new GameObject("DragItem");
            host.SetActive(false);
            host.transform.SetParent(panel.transform);
            var item = host.AddComponent<UIDragItem>();
            Placeholders.Fill(item);
            typeof(UIDragItem).GetField("_observerManager", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(item, observers);
            host.SetActive(true);
            EngineLoop.Frame();

            var screen = (Observable<ScreenState>) observers.GetObserver<ScreenState>("Screen");
            screen.SetValue(ScreenState.Drag);
            Assert.True(host.activeSelf);
            screen.SetValue(ScreenState.Backpack);
            Assert.False(host.activeSelf);
            Object.Destroy(canvas);
        }
    }
}
