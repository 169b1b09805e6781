using System.Linq;
using System.Reflection;
using Game.Tests.Hud;
using Spreadsheets.Time;
using Survival.Components;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.Panels;
using Survival.Views.UIPanels;
using Survival.Views.UIView;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Cells_Controllers;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests.Crafting
{
    public class CampfireTests
    {
        // The shipped campfire stands in reach in front of the player: the HUD's body button (the Station activity) opens
        // its panel, the player's fish (on the belt) and wood (its fuel) tapped go in, and as its time goes by it cooks a fish for each
        // wood burnt; the take button gives the cooked fish to the player.
        [Fact]
        public void ACampfireInReachIsOpenedFedWithFishAndWoodAndItsCookedFishTaken()
        {
            var scene = HudControlsTests.SceneWithActionButtons();
            Camera.main.transform.position = new Vector3(1000f, 1002f, 1000f); // above the world's random objects
            Camera.main.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            var campfire = new GameObject("Campfire");
            campfire.transform.position = new Vector3(1000f, 1000f, 1000f);
            campfire.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
            JsonUtility.FromJsonOverwrite("{\"_station\":\"campfire\"}", campfire.AddComponent<UIStationComponent>());
            scene.Inject(campfire.GetComponent<UIStationComponent>());
            var bag = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            bag.Put("wood", 2);
            scene.Resolve<PlayerBackpacksManager>().GetBelt().Put("fish", 3); // as a new player's fish lie on the belt
            EngineLoop.Frame();

            Taps.Tap(scene.Resolve<UIHudControlsPanel>().ButtonsArray[3]);
            var view = scene.Resolve<UIFabricPanel>();
            T Field<T>(string name) => (T)typeof(UIStationAbstractPanel).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            var cells = Field<UIDragContainerDisplay>("_gridInput").Container.Cast<Transform>().Select(x => x.GetComponent<UIDragItemCell>()).Where(x => x != null).ToList();
            foreach (var thing in new[] { "fish", "wood" })
                cells[bag.Cells.ToList().FindIndex(c => c.Contains(thing))].OnPointerDown(new PointerEventData(EventSystem.current));
            Assert.Equal((0, 0), (bag.Count("fish"), bag.Count("wood")));

            var time = scene.Resolve<BaseTimeProvider>();
            time.ScrollToSeconds(time.CurrentTimeUnixSec + 30);
            EngineLoop.Frame();
            Taps.Tap(Field<UISimpleButton>("_takeAll"));

            Assert.Equal((2, 0, 0), (bag.Count("cooked_fish"), bag.Count("fish"), bag.Count("wood")));
        }
    }
}
