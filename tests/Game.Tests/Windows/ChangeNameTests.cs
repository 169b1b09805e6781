/*
 * Opens the rename popup, types a name and taps the accept button. It checks that the name reaches
 * both the player's saved data and the HUD status bar, that the input empties and that the popup
 * hides.
 */
using Acme.Gui.Signals;
using Start;
using Survival.Controllers;
using Survival.Views.Panels;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using Xunit;

namespace Game.Tests.Windows
{
    public class ChangeNameTests
    {
        [Fact]
        public void TheNameTypedInTheRenamePopupIsThePlayersOnTheStatusBarAndTheInputEmpties()
        {
            EngineLoop.Reset();
            // Saved prefs are cleared, so the name on the player's data can only come from this
            // test.
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            var view = scene.Resolve<ChangeNamePopup>();
            var popup = scene.Resolve<ChangeNamePopupManager>();

            new OpenSignal<ChangeNamePopupManager>(scene).Fire();
            Assert.True(popup.IsShown);
            view.Input.text = "Robinson";
            // The accept button is a private field, so it is read by reflection and then tapped
            // the way a player would.
            Taps.Tap((UISimpleButton)typeof(ChangeNamePopup).GetField("_accept", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(view));

            Assert.Equal("Robinson", scene.Resolve<PlayerManager>().GetPlayerJson().Name);
            Assert.Equal("Robinson", scene.Resolve<UIHudStatusBar>().PlayerName);
            Assert.Equal("", view.Input.text);
            Assert.False(popup.IsShown);
        }
    }
}
