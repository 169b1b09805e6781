using System.IO;
using System.Reflection;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Game.Tests.Inventory;
using Survival.PhotoMode;
using Survival.PhotoMode.Camera;
using Survival.PhotoMode.Helper;
using Survival.PhotoMode.View;
using Survival.Widgets.UI.Button;
using UnityEngine;
using Xunit;

namespace Game.Tests.Player
{
    public class PhotoModeTests
    {
        static TField Field<T, TField>(T view, string name) =>
            (TField)typeof(T).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);

        static UISimpleButton Button<T>(T view, string name) => Field<T, UISimpleButton>(view, name);

        [Fact]
        public void ThePhotoModesShotOpensThePhotoWhoseSaveWritesItAndTellsThePlayer()
        {
            var container = AddItemsTests.World();
            var windows = container.Resolve<WindowsController>();
            // The scene's photo camera, turning around its center.
            var camera = new GameObject("PhotoCamera");
            camera.SetActive(false);
            camera.AddComponent<Camera>();
            new GameObject("Center").transform.SetParent(camera.transform);
            var manager = camera.AddComponent<CameraManager>();
            Placeholders.Fill(manager);
            container.Inject(manager);
            camera.SetActive(true);
            // The photo mode's view: its look touchpad and move stick.
            var view = container.Resolve<UIPhotoModeView>();
            Field<UIPhotoModeView, GameObject>(view, "_look").AddComponent<Survival.Widgets.UI.Controll.UITouchpad>();
            Field<UIPhotoModeView, GameObject>(view, "_move").AddComponent<global::Acme.Joys.UIStick>();

            new OpenSignal<PhotoModeManager>(container).Fire();
            Assert.IsType<PhotoModeManager>(windows.Current);

            Button(view, "_action").OnPointerClick(null);
            Assert.IsType<TwoButtonManager>(windows.Current);

            Button(container.Resolve<TwoButtonView>(), "_save").OnPointerClick(null);
            var file = container.Resolve<FileTexture>().LastFile;
            Assert.True(File.Exists(file));
            File.Delete(file);
            Assert.Equal(enums.Notification.PhotoModeSave, container.Resolve<PauseSettings>().Notifications[^1].Type);
        }
    }
}
