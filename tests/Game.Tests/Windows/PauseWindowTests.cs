/*
 * Drives the loaded game scene through its HUD and pause view. It checks that the preferences
 * button makes the pause manager the current window, and that flipping the music toggle writes
 * straight through to the shared GameSettings. Closing must leave the HUD panel open, and the
 * language arrows must step the setting and then step it back.
 */
using Acme.Gui.Controllers;
using Setting.Models;
using Start;
using Survival.Views.Panels;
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
            // xUnit builds a new instance of the class for every test, so this reset runs first in
            // each one and keeps engine state from an earlier scene out.
            EngineLoop.Reset();
        }

        // The HUD's preferences open the pause window: its music toggle saves, its close button closes it alone
        // each time it opened (the HUD stays), and its language arrows change the language.
        [Fact]
        public void TheHudsPreferencesOpenThePauseWindowWhoseCloseClosesItAloneEachTime()
        {
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var windows = container.Resolve<WindowsController>();
            var view = container.Resolve<UIPauseView>();
            var hud = container.Resolve<UIHudStatusBar>();
            var settings = container.Resolve<GameSettings>();

            // Two passes show that a second opening behaves like the first: the close must not
            // leave state that stops the window reopening or the toggle saving.
            for (var i = 0; i < 2; i++)
            {
                hud.PreferencesButton.onClick.Invoke();
                Assert.IsType<PauseManager>(windows.Current);

                view.Music.isOn = !view.Music.isOn;
                Assert.Equal(view.Music.isOn, settings.Music);

                view.CloseButton.onClick.Invoke();
                Assert.False(windows.HasOpen<PauseManager>());
                Assert.True(windows.HasOpen<HudPanelManager>());
            }

            hud.PreferencesButton.onClick.Invoke();
            // Right and then left must land on the starting language, so the two arrows are
            // checked as inverse steps.
            var language = settings.Language;
            view.RightButton.onClick.Invoke();
            Assert.NotEqual(language, settings.Language);
            view.LeftButton.onClick.Invoke();
            Assert.Equal(language, settings.Language);
        }
    }
}
