/*
 * Opens the speed-up popup by signal in a container with the GUI, localization and HUD bindings.
 * It checks which of its video, paid and free buttons show for the data passed, and that the paid
 * button runs its action and closes the popup. The buttons are private fields, read by reflection.
 */
using System.Reflection;
using Acme.Gui;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Acme.Localization;
using Acme.Localization.Controllers;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Windows
{
    public class SpeedUpPopupWindowTests
    {
        /// <summary>
        /// Same reflection lookup as in the other window tests; the cast throws if the field holds
        /// some other type.
        /// </summary>
        static UISimpleButton Button(SpeedUpPopup view, string name) =>
            (UISimpleButton)typeof(SpeedUpPopup).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);

        [Fact]
        public void OffersTheVideoOnlyWhileTimeIsLeftAndThePaidButtonRunsItsActionAndCloses()
        {
            var container = new DiContainer();
            GuiInstaller.Install(container);
            container.Bind<PlainLocalizationData>().FromInstance(ScriptableObject.CreateInstance<PlainLocalizationData>()).AsSingle();
            container.BindInterfacesAndSelfTo<LocalizationManager>().AsSingle();
            HudInstaller.Install(container);
            var windows = container.Resolve<WindowsController>();
            var view = container.Resolve<SpeedUpPopup>();
            var paid = 0;
            var open = new OpenSignal<SpeedUpPopupManager, SpeedUpPopupManager.Data>(container);

            // With RemainingTime 10 the video offer is hidden. With 60, at the end of the test, it
            // shows, so the cutoff lies between those two values.
            open.Fire(new SpeedUpPopupManager.Data { DublonsCost = 5, RemainingTime = 10, OnDublons = () => paid++ });
            Assert.False(Button(view, "_videoButton").gameObject.activeSelf);
            Assert.True(Button(view, "_dublonsButton").gameObject.activeSelf);
            Assert.False(Button(view, "_freeButton").gameObject.activeSelf);

            // The paid tap must run OnDublons exactly once and leave no window open.
            Taps.Tap(Button(view, "_dublonsButton"));

            Assert.Equal(1, paid);
            Assert.False(windows.IsAnyWindowOpened);

            // This Data has no OnDublons, and the same view is reused, so this checks that a
            // second opening recomputes which buttons show.
            open.Fire(new SpeedUpPopupManager.Data { DublonsCost = 5, RemainingTime = 60 });
            Assert.True(Button(view, "_videoButton").gameObject.activeSelf);
        }
    }
}
