/*
 * Exercises the backpack's drag interface without a real pointer. The first test builds a bare
 * canvas, panel and drag-item hierarchy, injects an observer manager by reflection, and switches
 * the shared "Screen" state to show and hide the dragged icon. The other tests load the HUD scene,
 * place things in the player container, open the backpack through the HUD's button and read the
 * cells built by its display. Moves between cells go through the Drag helper, which sends one
 * pointer's event sequence to the source cell.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Game.Tests.Hud;
using Observer;
using Observer.Models;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.UIView;
using Survival.Weapon.Models;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using Survival.Windows.Panels.NewStations.Burner;
using Things.Enums;
using Things.Models;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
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
            // Kept inactive so that, under Unity's rules, the component's Awake and OnEnable wait
            // until its placeholders and observer manager are set; activating the object runs
            // them.
            host.SetActive(false);
            host.transform.SetParent(panel.transform);
            var item = host.AddComponent<UIDragItem>();
            Placeholders.Fill(item);
            typeof(UIDragItem).GetField("_observerManager", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(item, observers);
            host.SetActive(true);
            EngineLoop.Frame();

            // The observer under "Screen" is cast to Observable so the test can set its value; the
            // item's visibility follows each value change.
            var screen = (Observable<ScreenState>) observers.GetObserver<ScreenState>("Screen");
            screen.SetValue(ScreenState.Drag);
            Assert.True(host.activeSelf);
            screen.SetValue(ScreenState.Backpack);
            Assert.False(host.activeSelf);
            // Destroying the canvas also removes the panel and the drag item, since they are its
            // children.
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
            // Renders a cell as "uid quantity", or as an empty string when the cell is empty, so
            // the assertions compare the layout as strings.
            string Shown(int i) => cells[i].Cell.IsEmpty() ? "" : cells[i].Cell.Thing.Uid.Value + " " + cells[i].Cell.Quantity;

            // Stone in cell 1 dropped on wood in cell 0 swaps them, giving stone 5, wood 10, wood
            // 5.
            Drag(cells[1].gameObject, cells[0].gameObject);
            Assert.Equal(new[] { "stone 5", "wood 10", "wood 5" }, Enumerable.Range(0, 3).Select(Shown));

            // Wood 5 dropped on wood 10 stacks to 15 in cell 1. Only active cells are listed, and
            // two are expected, so the emptied third cell is not among them.
            Drag(cells[2].gameObject, cells[1].gameObject);
            Assert.Equal(new[] { "stone 5", "wood 15" }, cells.Where(c => c.gameObject.activeSelf).Select((c, i) => Shown(i)));
            Assert.Equal(15, bag.Count("wood"));

            // Onto the first empty cell (shown, as a thing lies past it) the thing moves there.
            bag.Put(3, "stone", 1);
            // The stone in cell 0 goes to the empty cell 2, leaving cell 0 empty and the wood in
            // cell 1.
            Drag(cells[0].gameObject, cells[2].gameObject);
            Assert.Equal(new[] { "", "wood 15", "stone 5" }, Enumerable.Range(0, 3).Select(Shown));
        }

        // The astro gun's cell keeps its icon inset: a 100 by 100 cell shows it 51 wide and about 38 high.
        [Fact]
        public void TheAstroGunsIconInItsBackpackCellKeepsItsInsetSize()
        {
            var scene = HudControlsTests.SceneWithActionButtons();
            // Both the item entry and the weapon model are registered so the container accepts the
            // gun and its cell treats it as a weapon.
            scene.Resolve<Items>().AllItems.Add(new Item { Uid = "astro_gun", Kind = ThingClass.Weapon, StackSize = 1 });
            HpAlertTests.Field<List<WeaponModel>>(scene.Resolve<WeaponModels>(), "_weapons").Add(new AstroGun { Uid = "astro_gun" });
            scene.Resolve<PlayerBackpacksManager>().PlayerContainer.Put(0, "astro_gun");
            var display = HpAlertTests.Field<UIDragContainerDisplay>(scene.Resolve<UIInventoryPanelWithPlayerBackpacks>(), "_inventory");
            // The prefab is resized before the backpack opens, so the cells built from it are 100
            // by 100.
            HpAlertTests.Field<AbstractDragCell>(display, "_prefab").GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
            Taps.Tap(HpAlertTests.Field<UISimpleButton>(scene.Resolve<UIHudControlsPanel>(), "_backpackButton"));

            var icon = HpAlertTests.Field<Image>(display.Cells[0], "_iconBacground").rectTransform;
            // The icon stretches over its cell, so its width is 100 plus the two offsets; for
            // instance, insets of 24.5 on each side give 100 - 24.5 - 24.5 = 51.
            Assert.Equal(51f, 100 + icon.offsetMax.x - icon.offsetMin.x, 3);
            Assert.Equal(37.9f, 100 + icon.offsetMax.y - icon.offsetMin.y, 3);
        }

        private static void Drag(GameObject from, GameObject to)
        {
            var pointer = new PointerEventData(EventSystem.current);
            ExecuteEvents.Execute(from, pointer, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(from, pointer, ExecuteEvents.beginDragHandler);
            // The drop target is set as the raycast result before pointer-up, and the same pointer
            // data carries the drag state through every handler.
            pointer.pointerCurrentRaycast = new RaycastResult { gameObject = to };
            ExecuteEvents.Execute(from, pointer, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(from, pointer, ExecuteEvents.endDragHandler);
        }
    }
}
