using Acme.Gui.Controllers;
using Start;
using Survival.Views.Panels;
using Survival.Windows;
using UnityEngine;
using Xunit;

namespace Game.Tests.Hud
{
    public class StatusBarTests
    {
        // The status bar's inventory shortcut opens the backpack; a refresh of the processes shows their count
        // on the bar.
        [Fact]
        public void TheStatusBarsShortcutsOpenTheirWindowsAndItShowsTheProcesses()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            var view = scene.Resolve<UIHudStatusBar>();
            var windows = scene.Resolve<WindowsController>();

            view.InventoryButton.onClick.Invoke();
            Assert.True(windows.HasOpen<BackpackManager>());

            scene.Resolve<Installers.OnGetPremium>().Invoke(true);
            Assert.Matches(@"^\d+/\d+$", view.ProgressText.text);
        }
    }
}
