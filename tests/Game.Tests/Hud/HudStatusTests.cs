/*
 * Checks the HUD status bar against the player's status for health, hunger, thirst and experience.
 * Each test gets a fresh GameScene container from the constructor. Time-based tests step frames
 * with Run, while the health test ticks only the Stepper entries among the container's ITickable
 * list.
 */
using System.Collections.Generic;
using DefaultNamespace.Exp;
using Spreadsheets.Stepables;
using Start;
using Survival.Controllers;
using Survival.Models;
using Survival.Signals;
using Survival.Views.Panels;
using Survival.Widgets.Enums;
using Survival.Windows.Panels;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Hud
{
    public class HudStatusTests
    {
        private readonly DiContainer _scene;

        public HudStatusTests()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            _scene = host.Context.Container;
        }

        [Fact]
        public void TheHealthBarFollowsThePlayersHealthEachStep()
        {
            var health = _scene.Resolve<HealthManager>();
            var view = _scene.Resolve<UIHudStatusBar>();

            // The game opens on the HUD, which holds the status bar.
            Assert.Same(_scene.Resolve<Survival.Views.HudPanelView>().transform, view.transform.parent);
            // Full health shows as 1, and the health restore button is blocked.
            Assert.Equal(1f, view.GetStatus(RestoringType.Health));
            Assert.True(view.Restore(RestoringType.Health).IsBlock);

            // 25 is expected to show as 0.25 on the bar, so health runs on a scale of 100.
            _scene.Resolve<PlayerStatus>().Health.SetValue(25);
            // Only Stepper tickables run, so the bar updates without other systems advancing.
            foreach (var stepper in _scene.Resolve<List<ITickable>>())
                if (stepper is Stepper)
                    stepper.Tick();

            Assert.Equal(0.25f, view.GetStatus(RestoringType.Health));
            Assert.False(view.Restore(RestoringType.Health).IsBlock);
        }

        // Hunger and thirst fall as time runs (each by its settings' pace) and the HUD's bars follow; at 0 they
        // hurt the player's health.
        [Fact]
        public void HungerAndThirstFallWithTimeTheBarsFollowAndAtZeroHealthFalls()
        {
            var status = _scene.Resolve<PlayerStatus>();
            var view = _scene.Resolve<UIHudStatusBar>();

            Run(13f);
            // After 13 seconds both values have fallen but not to 0, and thirst must be lower than
            // hunger.
            Assert.InRange(status.Hunger.Value, 1, 99);
            Assert.InRange(status.Thirst.Value, 1, status.Hunger.Value - 1);
            Assert.Equal(status.Hunger.Normalized(), view.GetStatus(RestoringType.Hunger), 3);
            Assert.Equal(status.Thirst.Normalized(), view.GetStatus(RestoringType.Thirst), 3);
            var health = status.Health.Value;

            // With thirst at 0, health must drop over the next 3 seconds.
            status.Thirst.SetValue(0);
            Run(3f);
            Assert.InRange(status.Health.Value, 1, health - 1);
        }

        // The player's health regains a little with time.
        [Fact]
        public void HealthRegeneratesWithTime()
        {
            var health = _scene.Resolve<PlayerStatus>().Health;
            health.SetValue(50);

            Run(5f);

            // From 50, five seconds must raise health but not refill it.
            Assert.InRange(health.Value, 51, 99);
        }

        private static void Run(float seconds)
        {
            // Steps one frame per Time.Step until the seconds are covered, which is ceil(seconds /
            // Time.Step) frames.
            for (var time = 0f; time < seconds; time += Time.Step)
                EngineLoop.Frame();
        }

        [Fact]
        public void ExperiencePastALevelsNeedRaisesTheLevelAndTheBarShowsTheShareOfTheNext()
        {
            var player = _scene.Resolve<PlayerManager>().GetPlayerJson();
            var view = _scene.Resolve<UIHudStatusBar>();
            player.Level = 1;
            player.CurrentExpirience = 0;

            // 95 points plus a quest's award must pass level 1's need. The remainder shows as 0.3
            // of level 2's need.
            _scene.Resolve<AddQuantityExperience>().Dispatch(95);
            _scene.Resolve<AddExperience>().Dispatch(ExpType.Quest);

            Assert.Equal(2, player.Level);
            Assert.Equal("2", view.Level);
            Assert.Equal(0.3f, view.Experience, 3);

            // One dispatch of 1000 raises the level three times, from 2 to 5.
            _scene.Resolve<AddQuantityExperience>().Dispatch(1000);

            Assert.Equal(5, player.Level);
        }
    }
}
