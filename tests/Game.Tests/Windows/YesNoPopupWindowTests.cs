/*
 * Covers the yes/no popup in two settings. The first is a bare container where the popup is opened
 * by signal with counting callbacks, and repeat openings must not replay old callbacks. The second
 * is a new game, where the HUD's restore-hunger button raises the question. Answering yes there,
 * with no video ready, swaps it for the video-unavailable notice, and taking from that notice puts
 * its item into the player's bag.
 */
using Acme.Gui;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Acme.Localization;
using Acme.Localization.Controllers;
using Start;
using Survival.Models;
using Survival.Views.Panels;
using Survival.Views.UIView;
using Survival.Widgets.Enums;
using Survival.Windows;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Windows
{
    public class YesNoPopupWindowTests
    {
        [Fact]
        public void YesRunsTheCallerAndClosesThePopup()
        {
            var container = new DiContainer();
            GuiInstaller.Install(container);
            container.Bind<PlainLocalizationData>().FromInstance(ScriptableObject.CreateInstance<PlainLocalizationData>()).AsSingle();
            container.BindInterfacesAndSelfTo<LocalizationManager>().AsSingle();
            container.BindWindow<YesNoPopupManager, YesNoPopup>("Popups/YesNo");
            var windows = container.Resolve<WindowsController>();
            var view = container.Resolve<YesNoPopup>();
            var yes = 0;
            var no = 0;

            // Yes must run only OnYes: the tuple assert shows OnNo untouched and the popup closed.
            new OpenSignal<YesNoPopupManager, YesNoPopupManager.Data>(container)
                .Fire(new YesNoPopupManager.Data { OnYes = () => yes++, OnNo = () => no++ });

            Assert.IsType<YesNoPopupManager>(windows.Current);

            view.BtnYes.onClick.Invoke();

            Assert.Equal((1, 0), (yes, no));
            Assert.False(windows.IsAnyWindowOpened);

            // A second opening's yes runs its caller once.
            new OpenSignal<YesNoPopupManager, YesNoPopupManager.Data>(container)
                .Fire(new YesNoPopupManager.Data { OnYes = () => yes++ });
            // The second Data leaves OnNo unset. yes reaching 2 rather than 3 shows the first
            // opening's callback is not run again.
            view.BtnYes.onClick.Invoke();
            Assert.Equal(2, yes);
        }

        // Once hunger has fallen (a few seconds), the HUD's restore-hunger button asks first; yes with no video ready
        // tells so over the closed question, and the notice's take gives the shipped consolation thing.
        [Fact]
        public void YesOnTheRestoreHungerQuestionWithNoVideoReadyOpensTheNoticeWhoseTakeGivesItsThing()
        {
            // Starts from a new game built by the quest tests, so the bag, HUD and popups come
            // from a real scene.
            var scene = Quests.QuestsFromTheGameTests.NewGame();
            var windows = scene.Resolve<WindowsController>();
            var bag = scene.Resolve<Survival.Drag.PlayerBackpacks.PlayerBackpacksManager>().PlayerContainer;
            // Two hundred frames is the wait this test relies on; the popup assert after the
            // restore tap fails if hunger hasn't fallen by then.
            for (var i = 0; i < 200; i++)
                EngineLoop.Frame();
            Taps.Tap(scene.Resolve<UIHudStatusBar>().Restore(RestoringType.Hunger));
            Assert.IsType<YesNoPopupManager>(windows.Current);

            Taps.Tap(scene.Resolve<YesNoPopup>().BtnYes);
            // The notice takes the question's place: the yes/no popup is no longer open under it.
            Assert.IsType<VideoUnavailablePopup>(windows.Current);
            Assert.False(windows.HasOpen<YesNoPopupManager>());

            // Borrows the field reader from the HP alert tests to reach the notice's private take
            // button. Afterwards the bag must hold exactly one cooked_fish, and the notice must be
            // closed.
            Taps.Tap(Hud.HpAlertTests.Field<Survival.Widgets.UI.Button.UISimpleButton>(scene.Resolve<UIVideoUnavailablePopup>(), "_takeButton"));
            Assert.Equal(1, bag.Count("cooked_fish"));
            Assert.False(windows.HasOpen<VideoUnavailablePopup>());
        }
    }
}
