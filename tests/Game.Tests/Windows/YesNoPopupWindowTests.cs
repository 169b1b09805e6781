using Acme.Gui;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Acme.Localization;
using Acme.Localization.Controllers;
using Survival.Views.UIView;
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
    }
}
