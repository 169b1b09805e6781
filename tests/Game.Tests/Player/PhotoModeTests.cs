/*
 * Walks the photo flow through private button fields: the HUD's photo button, photo mode's action,
 * then the two-button window's save, checking the current window after each click. The saved file
 * is found through FileTexture.LastFile, checked on disk and deleted, and the last notification
 * must be the photo-mode save.
 */
using System.IO;
using System.Reflection;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Survival.PhotoMode;
using Survival.PhotoMode.Helper;
using Survival.PhotoMode.View;
using Survival.Widgets.UI.Button;
using UnityEngine;
using Xunit;

namespace Game.Tests.Player
{
    public class PhotoModeTests
    {
        /// <summary>
        /// Reads a private instance field of T by name; a wrong name makes GetField return null and
        /// the call throw.
        /// </summary>
        static TField Field<T, TField>(T view, string name) =>
            (TField)typeof(T).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);

        /// <summary>
        /// Shorthand for the UISimpleButton fields that the clicks go to.
        /// </summary>
        static UISimpleButton Button<T>(T view, string name) => Field<T, UISimpleButton>(view, name);

        // The HUD's photo button opens photo mode on the scene's photo camera; its shot opens the photo, whose save
        // writes it and tells the player.
        [Fact]
        public void ThePhotoModesShotOpensThePhotoWhoseSaveWritesItAndTellsThePlayer()
        {
            var container = Hud.HudControlsTests.SceneWithActionButtons();
            var windows = container.Resolve<WindowsController>();
            var view = container.Resolve<UIPhotoModeView>();

            Button(container.Resolve<Survival.Views.UIView.UIHudControlsPanel>(), "_photoButton").OnPointerClick(null);
            Assert.IsType<PhotoModeManager>(windows.Current);

            Button(view, "_action").OnPointerClick(null);
            Assert.IsType<TwoButtonManager>(windows.Current);

            Button(container.Resolve<TwoButtonView>(), "_save").OnPointerClick(null);
            var file = container.Resolve<FileTexture>().LastFile;
            Assert.True(File.Exists(file));
            // Deleted once checked, so the test leaves no photo on disk.
            File.Delete(file);
            // [^1] picks the notification added last.
            Assert.Equal(enums.Notification.PhotoModeSave, container.Resolve<PauseSettings>().Notifications[^1].Type);
        }
    }
}
