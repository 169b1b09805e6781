using Acme.Windows;
using Survival.Components;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.UIView;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Player
{
    public class PickupTests
    {
        /// <summary>A pile of stones (the world's pickable stone gives 3 or 4) under the camera, in the reach of the HUD's action button.</summary>
        internal static GameObject StonePileInReach()
        {
            Camera.main.transform.position = new Vector3(1000f, 1002f, 1000f); // above the world's random objects
            Camera.main.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            var pile = new GameObject("Pile");
            pile.transform.position = new Vector3(1000f, 1000f, 1000f);
            pile.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
            pile.AddComponent<PickableComponent>().ResourceLink = "stone";
            return pile;
        }

        // A stone pile in front of the player is picked up by the HUD's action button (the body's Pickup): its stones go to
        // the player's things and it leaves the scene; with every cell full the player is told he can't pick it up and it stays.
        [Fact]
        public void TheActionButtonPicksUpWhatLiesInReachIntoThePlayersThingsUnlessTheyAreFull()
        {
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            var things = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            var view = scene.Resolve<UIHudControlsPanel>();

            var pile = StonePileInReach();
            EngineLoop.Frame();
            Taps.Tap(view.ButtonsArray[0]);
            EngineLoop.Frame();
            Assert.Equal(3, things.Count("stone"));
            Assert.True(pile == null);

            while (things.IsEnoughSpace("stone", 1))
                things.Put("stone", 1);
            var full = things.Count("stone");
            pile = StonePileInReach();
            EngineLoop.Frame();
            Taps.Tap(view.ButtonsArray[0]);
            EngineLoop.Frame();
            Assert.Equal(full, things.Count("stone"));
            Assert.True(pile != null);
            Assert.NotNull(Dialog.Instance.Title);
            Dialog.Instance.Answer(true);
        }
    }
}
