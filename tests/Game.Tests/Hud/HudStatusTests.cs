using System.Collections.Generic;
using System.Reflection;
using Acme.Gui;
using DefaultNamespace.Exp;
using Save.Models;
using Survival.Controllers;
using Survival.Models;
using Status = Survival.Scales.Statuses.Status;
using Survival.Signals;
using Survival.Views.Panels;
using Survival.Widgets.Enums;
using Survival.Windows;
using Survival.Windows.Panels;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Hud
{
    public class HudStatusTests
    {
        static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

        static DiContainer Hud()
        {
            var statuses = ScriptableObject.CreateInstance<StatusesSettings>();
            Set(statuses, "_settings", new[]
            {
                new Status.Settings { Uid = PlayerStatus.HEALTH, Maximum = 100, Start = 100 },
                new Status.Settings { Uid = PlayerStatus.HUNGER, Maximum = 50, Start = 50 },
                new Status.Settings { Uid = PlayerStatus.THIRST, Maximum = 50, Start = 50 }
            });
            var container = new DiContainer();
            GuiInstaller.Install(container);
            container.Bind<PlayerStatus>().FromInstance(new PlayerStatus(statuses)).AsSingle();
            HudInstaller.Install(container);
            return container;
        }

        [Fact]
        public void TheHealthBarFollowsThePlayersHealthEachStep()
        {
            var container = Hud();
            var health = container.Resolve<HealthManager>();
            var view = container.Resolve<UIHudStatusBar>();
            var stepper = container.Resolve<List<ITickable>>()[0];

            health.Attach(new GameObject("hud").transform);
            health.Listen();
            Assert.Equal(1f, view.GetStatus(RestoringType.Health));
            Assert.True(view.Restore(RestoringType.Health).IsBlock);

            container.Resolve<PlayerStatus>().Health.SetValue(25);
            stepper.Tick();

            Assert.Equal(0.25f, view.GetStatus(RestoringType.Health));
            Assert.False(view.Restore(RestoringType.Health).IsBlock);
        }

        [Fact]
        public void ExperiencePastALevelsNeedRaisesTheLevelAndTheBarShowsTheShareOfTheNext()
        {
            var container = Hud();
            var data = ScriptableObject.CreateInstance<ExpData>();
            Set(data, "_res", new List<ExpValue>
            {
                new ExpValue { Level = 1, ForLevel = 0, Loot = 30 },
                new ExpValue { Level = 2, ForLevel = 100, Loot = 30 },
                new ExpValue { Level = 3, ForLevel = 200, Loot = 30 }
            });
            container.Bind<ExpData>().FromInstance(data);
            var player = new PlayerManager();
            Set(player, "_player", new PlayerJson { Level = 1 });
            container.Bind<PlayerManager>().FromInstance(player);
            var experience = container.Resolve<ExperienceManager>();
            experience.Initialize();
            var view = container.Resolve<UIHudStatusBar>();

            container.Resolve<AddQuantityExperience>().Dispatch(90);
            container.Resolve<AddExperience>().Dispatch(ExpType.Loot);

            Assert.Equal(2, player.GetPlayerJson().Level);
            Assert.Equal("2", view.Level);
            Assert.Equal(0.2f, view.Experience, 3);

            container.Resolve<AddQuantityExperience>().Dispatch(200);

            Assert.Equal(3, player.GetPlayerJson().Level);
        }
    }
}
