/*
 * Checks the not-enough-space popup in a loaded game scene, opened with an array of actions. With
 * two actions, create runs the first and close runs the second, and each closes the popup. With no
 * actions, create leaves the crafting studied window current. Press taps one of the popup view's
 * private buttons by field name.
 */
using System;
using System.Reflection;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Start;
using UnityEngine;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using Xunit;
using Zenject;

namespace Game.Tests.Windows
{
    public class NotEnoughSpacePopupTests
    {
        private readonly DiContainer _scene;
        private readonly WindowsController _windows;

        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own freshly loaded
        /// scene and windows controller.
        /// </summary>
        public NotEnoughSpacePopupTests()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            _scene = host.Context.Container;
            _windows = _scene.Resolve<WindowsController>();
        }

        private void Press(string button) =>
            Taps.Tap((UISimpleButton)typeof(UINotEnoughSpacePopup).GetField(button, BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(_scene.Resolve<UINotEnoughSpacePopup>()));

        /// <summary>
        /// Because the actions are params, Open() with no arguments passes an empty array, which is
        /// the no-caller case.
        /// </summary>
        private void Open(params Action[] actions) =>
            new OpenSignal<NotEnoughSpacePopupManager, Action[]>(_scene).Open(actions);

        [Fact]
        public void AFullBackpacksPopupExtendsThroughTheCallerOrCloses()
        {
            var extended = 0;
            var declined = 0;
            // The first action is the caller's extend and the second its decline.
            Open(() => extended++, () => declined++);
            Assert.IsType<NotEnoughSpacePopupManager>(_windows.Current);

            Press("_createButton");
            Assert.Equal((1, 0), (extended, declined));
            Assert.False(_windows.HasOpen<NotEnoughSpacePopupManager>());

            // Closed without extending, the caller's not-extend action runs.
            Open(() => extended++, () => declined++);
            Press("_closeButton");
            Assert.Equal((1, 1), (extended, declined));
            Assert.False(_windows.HasOpen<NotEnoughSpacePopupManager>());
        }

        [Fact]
        public void WithNoCallerExtendOpensTheCraftingOfABackpack()
        {
            Open();
            Press("_createButton");

            Assert.IsType<CraftingStudiedManager>(_windows.Current);
        }
    }
}
