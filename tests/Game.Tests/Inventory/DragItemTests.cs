using System.Linq;
using System.Reflection;
using Game.Tests.Hud;
using Observer;
using Observer.Models;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.UIView;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using UnityEngine.EventSystems;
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

        // The backpack opened by the HUD's button shows the player's things in its cells: a thing dragged onto another
        // thing's cell changes places with it, and onto a cell of the same thing it stacks there.
        [Fact]
        public void AThingDraggedInTheBackpackMovesOntoAnotherCellAndStacksOntoTheSameThing()
        {
            var scene = HudControlsTests.SceneWithActionButtons();
            var bag = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            bag.Put(0, "wood", 10);
            bag.Put(1, "stone", 5);
            bag.Put(2, "wood", 5);
            Taps.Tap(HpAlertTests.Field<UISimpleButton>(scene.Resolve<UIHudControlsPanel>(), "_backpackButton"));
            var cells = HpAlertTests.Field<UIDragContainerDisplay>(scene.Resolve<UIInventoryPanelWithPlayerBackpacks>(), "_inventory").Cells;
            string Shown(int i) => cells[i].Cell.IsEmpty() ? "" : cells[i].Cell.Thing.Uid.Value + " " + cells[i].Cell.Quantity;

            Drag(cells[1].gameObject, cells[0].gameObject);
            Assert.Equal(new[] { "stone 5", "wood 10", "wood 5" }, Enumerable.Range(0, 3).Select(Shown));

            Drag(cells[2].gameObject, cells[1].gameObject);
            Assert.Equal(new[] { "stone 5", "wood 15" }, cells.Where(c => c.gameObject.activeSelf).Select((c, i) => Shown(i)));
            Assert.Equal(15, bag.Count("wood"));

            // Onto the first empty cell (shown, as a thing lies past it) the thing moves there.
            bag.Put(3, "stone", 1);
            Drag(cells[0].gameObject, cells[2].gameObject);
            Assert.Equal(new[] { "", "wood 15", "stone 5" }, Enumerable.Range(0, 3).Select(Shown));
        }

        private static void Drag(GameObject from, GameObject to)
        {
            var pointer = new PointerEventData(EventSystem.current);
            ExecuteEvents.Execute(from, pointer, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(from, pointer, ExecuteEvents.beginDragHandler);
            pointer.pointerCurrentRaycast = new RaycastResult { gameObject = to };
            ExecuteEvents.Execute(from, pointer, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(from, pointer, ExecuteEvents.endDragHandler);
        }
    }
}
