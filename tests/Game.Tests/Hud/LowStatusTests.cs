using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using DefaultNamespace;
using System.Reflection;
using Start;
using Survival.Models;
using Survival.Signals;
using Survival.Views.UIView;
using Survival.Windows;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Hud
{
    public class LowStatusTests
    {
        // On the game's screen a low thirst raises a red alert; drinking while thirsty marks it, and as the
        // game resumes from a pause the thirst and hunger alert opens, showing the thirst.
        [Fact]
        public void ALowStatusRaisesAnAlertAndOpensItsWindowAsTheGameResumes()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            scene.Resolve<PlayerStatus>().Thirst.SetValue(10);

            scene.Resolve<ScreenStateChange>().Invoke(ScreenState.Game);
            EngineLoop.Frame();
            Assert.Equal(PlayerStatus.THIRST, scene.Resolve<AlertsShow>().Uid);

            scene.Resolve<Consume>().Invoke(new Item { OnConsume = new OnConsume { Thirst = 5 } });
            var pause = scene.Resolve<Pause>();
            pause.Fire(true);
            pause.Fire(false);
            Assert.True(scene.Resolve<WindowsController>().HasOpen<ThirstHungerAlertManager>());
            var text = typeof(UIThirstHungerAlertView).GetField("_thirstText", BindingFlags.Instance | BindingFlags.NonPublic);
            Assert.Equal("10", ((Text)text.GetValue(scene.Resolve<UIThirstHungerAlertView>())).text);
        }
    }
}
