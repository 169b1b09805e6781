using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using DefaultNamespace;
using System.Linq;
using System.Reflection;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Views.UIView;
using Survival.Windows;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Hud
{
    public class LowStatusTests
    {
        // From the start, with no window opened before, a thirst under its low mark raises a red alert on the HUD's
        // alert line; drinking while thirsty (the belt's water tapped) marks it, and as the game resumes from a pause
        // the thirst and hunger alert opens, showing the thirst, and pauses the game; its close button closes it and
        // the game resumes.
        [Fact]
        public void ALowStatusRaisesAnAlertAndOpensItsWindowAsTheGameResumes()
        {
            var scene = HudControlsTests.SceneWithActionButtons();
            scene.Resolve<PlayerStatus>().Thirst.SetValue(2);

            EngineLoop.Frame();
            Assert.Equal(PlayerStatus.THIRST, scene.Resolve<AlertsShow>().Uid);
            Assert.Contains(Object.FindObjectsOfType<UIAlert>(), alert => alert.gameObject.activeSelf && alert.Text == PlayerStatus.THIRST);

            scene.Resolve<PlayerBackpacksManager>().GetBelt().Put("water");
            Taps.Tap(scene.Resolve<UIHudControlsPanel>().ButtonsArray[0]);
            var pause = scene.Resolve<Pause>();
            pause.Fire(true);
            pause.Fire(false);
            var windows = scene.Resolve<WindowsController>();
            Assert.True(windows.HasOpen<ThirstHungerAlertManager>());
            var text = typeof(UIThirstHungerAlertView).GetField("_thirstText", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.Equal("22", ((Text)text.GetValue(scene.Resolve<UIThirstHungerAlertView>())).text);
            Assert.True(scene.Resolve<PauseSettings>().IsPaused);

            Taps.Tap(HpAlertTests.Field<Survival.Widgets.UI.Button.UISimpleButton>(scene.Resolve<UIThirstHungerAlertView>(), "_close"));
            Assert.False(windows.HasOpen<ThirstHungerAlertManager>());
            Assert.False(scene.Resolve<PauseSettings>().IsPaused);
        }
    }
}
