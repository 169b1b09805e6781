/*
 * Drives a whole run through the Host: the first scene is loaded and run one frame, then the game
 * scene, so death and respawn go through the scene's own container, window controller and respawn
 * view. Health set to 0 must open the respawn window after one frame. Clicking the view's first
 * respawn button must reload the game scene with the player alive, at 100 health and holding 10
 * wood. The button is read by reflection because the view keeps it in a private field.
 */
using System.Linq;
using System.Reflection;
using Acme.Gui.Controllers;
using Start;
using Survival.Drag.PlayerBackpacks;
using Survival.GameOver;
using Survival.Models;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using Xunit;

namespace Game.Tests.Player
{
    public class DeathTests
    {
        // Health at 0, the player dies and the respawn window opens; its free button starts a new run: the world
        // loads again with the player alive, holding a new player's things.
        [Fact]
        public void DeathOpensTheRespawnWindowWhoseFreeButtonBringsThePlayerBackInANewRun()
        {
            // The engine loop is reset before any scene is loaded, as every test in these files
            // that builds a world does first.
            EngineLoop.Reset();
            var host = new Host();
            host.Load(Host.FirstScene);
            host.Run(1);
            host.Load("GameScene");
            var scene = host.Context.Container;
            scene.Resolve<PlayerStatus>().Health.SetValue(0);
            // One frame lets the zero health take effect; the window check follows straight after
            // it.
            host.Run(1);
            Assert.True(scene.Resolve<WindowsController>().HasOpen<RespawnWindowManager>());

            var buttons = (ButtonWithCost[])typeof(RespawnWindowView).GetField("_respawnButtons", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(scene.Resolve<RespawnWindowView>());
            // The first of the view's buttons is taken as the free one and clicked with null
            // pointer data.
            buttons[0].OnPointerClick(null);
            // Two frames give the click time to reload the scene before the checks.
            host.Run(2);

            // The last two scenes loaded must both be the game scene: the one loaded above and the
            // reload started by the button.
            Assert.Equal(new[] { "GameScene", "GameScene" }, host.Loaded.Skip(host.Loaded.Count - 2));
            // The container is read again after the reload, so the checks below see the new run's
            // objects.
            var world = host.Context.Container;
            Assert.False(world.Resolve<PlayerStatus>().Dead);
            Assert.Equal(100, world.Resolve<PlayerStatus>().Health.Value);
            Assert.Equal(10, world.Resolve<PlayerBackpacksManager>().PlayerContainer.Count("wood"));
            Assert.False(world.Resolve<WindowsController>().HasOpen<RespawnWindowManager>());
        }
    }
}
