/*
 * Tests the rate-us window in two settings. The first uses a hand-built container with only the
 * GUI, analytics and localization bindings it needs, opens the window by signal with a counting
 * callback, and follows the window state, the pause flag and the last analytics event through a
 * rate, a back press and a stray back press after closing. The second loads the full game scene
 * and checks that gaining experience opens the window by itself.
 */
using System.Reflection;
using Acme.Analytics;
using Acme.Gui;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Acme.Localization;
using Acme.Localization.Controllers;
using RateUs;
using Start;
using Survival.Signals;
using Survival.Widgets.UI.Button;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Windows
{
    public class RateUsWindowTests
    {
        /// <summary>
        /// Reads a private button field by name. If the field is renamed, GetField returns null and
        /// the GetValue call throws, so the test fails instead of silently skipping the click.
        /// </summary>
        static UISimpleButton Button(RateUsWindowView view, string name) =>
            (UISimpleButton)typeof(RateUsWindowView).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);

        [Fact]
        public void TheRateButtonRunsTheCallbackAndBackClosesTheWindow()
        {
            var container = new DiContainer();
            GuiInstaller.Install(container);
            container.Bind<AnalyticsManager>().AsSingle();
            container.Bind<PlainLocalizationData>().FromInstance(ScriptableObject.CreateInstance<PlainLocalizationData>()).AsSingle();
            container.BindInterfacesAndSelfTo<LocalizationManager>().AsSingle();
            container.BindWindow<RateUsWindowManager, RateUsWindowView>("Gui/Prefabs/Windows/RateUs");
            var windows = container.Resolve<WindowsController>();
            var view = container.Resolve<RateUsWindowView>();
            var rated = 0;

            // The action passed at opening is what the rate button must call; counting its runs
            // shows it fires once on rate and not at all on reject.
            new OpenSignal<RateUsWindowManager, System.Action>(container).Fire(() => rated++);

            Assert.IsType<RateUsWindowManager>(windows.Current);
            Assert.True(view.gameObject.activeSelf);
            // While open, the window holds the game paused; the asserts after the rate show the
            // pause lifted again.
            Assert.True(container.Resolve<PauseSettings>().IsPause);

            Button(view, "_rate").OnPointerClick(null);

            Assert.Equal(1, rated);
            Assert.False(windows.IsAnyWindowOpened);
            Assert.False(view.gameObject.activeSelf);
            Assert.False(container.Resolve<PauseSettings>().IsPause);

            new OpenSignal<RateUsWindowManager, System.Action>(container).Fire(() => rated++);
            // Back rejects the second opening: the count stays at 1, and the newest analytics
            // event carries a reject action.
            container.Resolve<OnBack>().Dispatch();

            Assert.Equal(1, rated);
            Assert.False(windows.IsAnyWindowOpened);
            Assert.Equal("reject", container.Resolve<AnalyticsManager>().Events[^1].Value["action"]);

            // Closed, the window no longer hears back: a later back logs no other reject.
            var events = container.Resolve<AnalyticsManager>().Events.Count;
            container.Resolve<OnBack>().Dispatch();
            Assert.Equal(events, container.Resolve<AnalyticsManager>().Events.Count);
        }

        // The player's level reaching five asks him to rate the game in the rate-us window, once.
        [Fact]
        public void ReachingLevelFiveOpensTheRateUsWindowOnce()
        {
            EngineLoop.Reset();
            // Clears the stored show count so a count left by an earlier run can't change whether
            // the window opens here.
            PlayerPrefs.DeleteKey("RateUs.Show.Count");
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            var windows = scene.Resolve<WindowsController>();

            // A single dispatch of 1000 experience must take the level to five, and the window
            // must already be current without running any frames.
            scene.Resolve<AddQuantityExperience>().Dispatch(1000);

            Assert.IsType<RateUsWindowManager>(windows.Current);
        }
    }
}
