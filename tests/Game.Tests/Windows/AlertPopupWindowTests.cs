/*
 * Builds a GUI container by hand with an English localization table and the alert popup bound to
 * its prefab. It opens the popup for a uid and checks that the header and body show the texts
 * keyed by that uid with the _HeaderText and _BodyText suffixes. It then checks that the center
 * button closes the popup.
 */
using Acme.Gui;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Acme.Localization;
using Acme.Localization.Controllers;
using Acme.Localization.Enums;
using Survival.Views.UIView;
using Survival.Windows;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Windows
{
    public class AlertPopupWindowTests
    {
        [Fact]
        public void ShowsTheUidsTextsAndTheCenterButtonClosesIt()
        {
            var data = ScriptableObject.CreateInstance<PlainLocalizationData>();
            // The keys are the uid passed on open, "NoFuel", plus each text's suffix.
            data.Tables.Add(new PlainLocalizationData.Table { Language = Language.En, Entries =
            {
                new PlainLocalizationData.Entry { Key = "NoFuel_HeaderText", Value = "No fuel" },
                new PlainLocalizationData.Entry { Key = "NoFuel_BodyText", Value = "Put wood in the burner" }
            } });
            var container = new DiContainer();
            // The GUI installer runs first, so the windows controller and the window binding below
            // have what they resolve.
            GuiInstaller.Install(container);
            container.Bind<PlainLocalizationData>().FromInstance(data).AsSingle();
            container.BindInterfacesAndSelfTo<LocalizationManager>().AsSingle();
            container.BindWindow<AlertPopupManager, UIAlertPopup>("Popups/AlertEn");
            var windows = container.Resolve<WindowsController>();
            var view = container.Resolve<UIAlertPopup>();

            new OpenSignal<AlertPopupManager, string>(container).Fire("NoFuel");

            Assert.IsType<AlertPopupManager>(windows.Current);
            Assert.Equal("No fuel", view.HeaderText.text);
            Assert.Equal("Put wood in the burner", view.DescriptionText.text);

            view.CenterButton.onClick.Invoke();

            // After the center button no window is left open at all, not merely this popup.
            Assert.False(windows.IsAnyWindowOpened);
        }
    }
}
