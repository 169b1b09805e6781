/*
 * Tests the console view that shows item messages in a fixed set of slots. Get and Set reach
 * private fields by reflection. View builds a view inactive, fills its element list, slot points
 * and start point, and then activates it and runs a frame. The first test reuses the HUD scene and
 * the pickup walk from other test classes and reads the label of an active element. The second
 * test shows that messages beyond the free slots wait and take a slot once one is deactivated.
 */
using System.Collections.Generic;
using System.Reflection;
using Survival.Components;
using Survival.Views;
using Survival.Views.UIView;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.ConsoleView
{
    public class ConsoleViewTests
    {
        /// <summary>
        /// The field is looked up on the object's runtime type, non-public instance members only.
        /// </summary>
        private static object Get(object target, string field) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        private static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

        // A console view with its message slots, as its prefab holds them.
        private static (UIConsoleView, List<UIConsoleElementComponent>) View(int slots)
        {
            // The host stays inactive while the fields are set, so the view's Awake has not run
            // yet. It starts only at SetActive(true), after _elements, _points and _startPoint are
            // in place.
            EngineLoop.Reset();
            var host = new GameObject("Console");
            host.SetActive(false);
            var view = host.AddComponent<UIConsoleView>();
            var elements = new List<UIConsoleElementComponent>();
            var points = new Transform[slots];
            for (var i = 0; i < slots; i++)
            {
                var element = new GameObject("Element" + i).AddComponent<UIConsoleElementComponent>();
                Placeholders.Fill(element);
                // Every element starts inactive; an inactive element is a free slot.
                element.gameObject.SetActive(false);
                elements.Add(element);
                points[i] = new GameObject("Point" + i).transform;
            }
            Set(view, "_elements", elements);
            Set(view, "_points", points);
            Set(view, "_startPoint", new GameObject("Start").transform);
            host.SetActive(true);
            EngineLoop.Frame();
            return (view, elements);
        }

        // The stone pile the world holds, walked to and picked up by the HUD's action button: the HUD's console tells
        // each stone that came in, in the console's colour.
        [Fact]
        public void PickingUpItemsShowsTheirNameAndCountOnTheHudsConsole()
        {
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            var elements = (List<UIConsoleElementComponent>)Get(scene.Resolve<UIConsoleView>(), "_elements");
            Player.PickupTests.WalkToTheStonePile(scene);

            // Tapping the first action button picks up from the stone pile. The message appears
            // after the two frames that follow.
            Taps.Tap(scene.Resolve<UIHudControlsPanel>().ButtonsArray[0]);
            EngineLoop.Frame();
            EngineLoop.Frame();

            // The label carries rich-text colour tags around the item name and its count of 1.
            Assert.Contains(elements, e => e.gameObject.activeSelf && ((Text)Get(e, "_label")).text == "<color=#ffa800>stone: <color=#FF0000>1");
        }

        [Fact]
        public void MessagesFillFreeSlotsAndWaitWhileAllAreBusy()
        {
            var (view, elements) = View(2);

            // Three messages arrive but only two slots exist, so "rope" waits.
            view.Show("wood", "Wood", 3, "bg");
            view.Show("stone", "Stone", 1, "bg");
            view.Show("rope", "Rope", 0, "bg");
            EngineLoop.Frame();

            Assert.True(elements[0].gameObject.activeSelf);
            Assert.True(elements[1].gameObject.activeSelf);

            // Deactivating element 0 frees its slot, and within two frames the waiting message
            // takes it again.
            elements[0].gameObject.SetActive(false);
            EngineLoop.Frame();
            EngineLoop.Frame();

            Assert.True(elements[0].gameObject.activeSelf);
            Object.Destroy(view.gameObject);
        }
    }
}
