using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Setting.Models;
using Start;
using Survival.Views.UIView;
using Survival.Windows;
using UnityEngine;
using Xunit;

namespace Game.Tests.Windows
{
    public class PauseWindowTests
    {
        public PauseWindowTests()
        {
            EngineLoop.Reset();
        }

        [Fact]
        public void TheGameScenesPauseWindowSavesTheMusicToggleAndItsCloseButtonClosesIt()
        {
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var windows = container.Resolve<WindowsController>();
            var view = container.Resolve<UIPauseView>();

            new OpenSignal<PauseManager>(container).Fire();
            Assert.IsType<PauseManager>(windows.Current);

            view.Music.isOn = !view.Music.isOn;
            Assert.Equal(view.Music.isOn, container.Resolve<GameSettings>().Music);

            view.CloseButton.onClick.Invoke();
            Assert.False(windows.HasOpen<PauseManager>());
        }
    }
}
