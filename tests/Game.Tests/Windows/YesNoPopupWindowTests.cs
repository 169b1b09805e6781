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

            new OpenSignal<YesNoPopupManager, YesNoPopupManager.Data>(container)
                .Fire(new YesNoPopupManager.Data { OnYes = () => yes++, OnNo = () => no++ });

            Assert.IsType<YesNoPopupManager>(windows.Current);

            view.BtnYes.onClick.Invoke();

            Assert.Equal((1, 0), (yes, no));
            Assert.False(windows.IsAnyWindowOpened);

            // A second opening's yes runs its caller once.
            new OpenSignal<YesNoPopupManager, YesNoPopupManager.Data>(container)
                .Fire(new YesNoPopupManager.Data { OnYes = () => yes++ });
            view.BtnYes.onClick.Invoke();
            Assert.Equal(2, yes);
        }

        // The HUD's restore-health button asks first; yes with no video ready tells so, and the question
        // closes under that notice.
        [Fact]
        public void YesOnTheRestoreHealthQuestionWithNoVideoReadyClosesTheQuestionUnderTheNotice()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            var windows = scene.Resolve<WindowsController>();
            scene.Resolve<PlayerStatus>().Health.SetValue(50);
            EngineLoop.Frame();

            scene.Resolve<UIHudStatusBar>().Restore(RestoringType.Health).OnPointerClick(null);
            Assert.IsType<YesNoPopupManager>(windows.Current);

            scene.Resolve<YesNoPopup>().BtnYes.onClick.Invoke();
            Assert.IsType<VideoUnavailablePopup>(windows.Current);
            Assert.False(windows.HasOpen<YesNoPopupManager>());
        }
    }
}
