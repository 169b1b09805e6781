using System.Reflection;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Start;
using Survival.Models;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Hud
{
    public class HpAlertTests
    {
        // Low health opens the alert as the game resumes (the low status panel): it shows the health and
        // pauses the game; its shelter button closes it, resumes and opens the backpack on the inventory.
        [Fact]
        public void TheLowHealthAlertShowsTheHealthAndItsShelterButtonOpensTheBackpack()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            var windows = scene.Resolve<WindowsController>();
            var view = scene.Resolve<UIHpAlertView>();
            scene.Resolve<PlayerStatus>().Health.SetValue(7);

            scene.Resolve<Pause>().Fire(true);
            scene.Resolve<Pause>().Fire(false);
            Assert.True(windows.HasOpen<HpAlertManager>());
            Assert.Equal("7", Field<Text>(view, "_hpText").text);
            Assert.True(scene.Resolve<PauseSettings>().IsPaused);

            Taps.Tap(Field<UISimpleButton>(view, "_canopy"));
            Assert.False(windows.HasOpen<HpAlertManager>());
            Assert.False(scene.Resolve<PauseSettings>().IsPaused);
            Assert.True(windows.HasOpen<BackpackManager>());
        }

        internal static T Field<T>(object obj, string name) =>
            (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
    }
}
