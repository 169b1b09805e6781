/*
 * Registers photo mode's windows with the Zenject container: the scene's mode view with
 * PhotoModeManager, then the share and save window, built from a prefab loaded from Resources,
 * with TwoButtonManager. BindInterfaceWindow is also left in PhotoModeBase.OnPhotoMode until it
 * runs.
 */
using Survival.PhotoMode.View;
using UnityEngine;
using Zenject;

namespace Survival.PhotoMode.Installers
{
	public class PhotoModeInstaller : MonoInstaller
	{
		[SerializeField] private UIPhotoModeView _modeView;

		public override void InstallBindings()
		{
			PhotoModeBase.OnPhotoMode = this.BindInterfaceWindow;
			
			this.BindInterfaceWindow(this._modeView);

			this.BindControllWindow(Resources.Load<TwoButtonView>(PathName.TwoButton));
		}

		private void BindInterfaceWindow<T>(T prefab) where T: Object
		{
			this.Container.Bind<T>().FromMethod(x => prefab);

			this.Container.BindInterfacesAndSelfTo<PhotoModeManager>().AsSingle();
			
			// InstallBindings calls this right after setting the hook, so the hook is already
			// cleared by the time installation finishes.
			PhotoModeBase.OnPhotoMode = null;
		}

		private void BindControllWindow<T>(T prefab) where T: Object
		{
			// The photo's window, made from its prefab, and its manager.
			this.Container.Bind<T>().FromComponentInNewPrefab(prefab).AsSingle();

			this.Container.BindInterfacesAndSelfTo<TwoButtonManager>().AsSingle();
		}
	}
}
