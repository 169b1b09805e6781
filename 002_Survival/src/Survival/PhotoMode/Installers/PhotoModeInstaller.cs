using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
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
			// Lets other code bind further windows through this installer until the first bind
			// clears the hook.
			PhotoModeBase.OnPhotoMode = this.BindInterfaceWindow;
			
			this.BindInterfaceWindow(this._modeView);

			(ResourceManager.GetPrefab<TwoButtonView>(PathName.TwoButton) as IWindow)
				?.Control(this.Container, this.BindControllWindow);
		}

		private void BindInterfaceWindow<T>(T prefab) where T: Object
		{
			this.Container.Bind<T>().FromMethod(x => prefab);

			(prefab as IWindow)
				?.Control(this.Container, this.BindControllWindow);
			
			this.ResolveId<IControlled<PhotoModeManager.Transitions>, PhotoModeInterfaceController>();

			this.ResolveId<IControlled<TwoButtonManager>, TwoButtonInterfaceController>();
			
			// Cleared after the first bind, so the hook works once; the direct call below it uses
			// it up.
			PhotoModeBase.OnPhotoMode = null;
		}

		private void BindControllWindow<T>(T prefab) where T: Object
		{
			// Each controlled window gets its own bindings for all three handlers.
			this.Container.Bind<T>().FromMethod(x => prefab);

			this.BindPrefabRaft<PhotoModeSignalHandler>(prefab)();
			this.BindPrefabRaft<SetTransitionHandler>(prefab)();
			this.BindPrefabRaft<TakePhotoHandler>(prefab)();
		}
	}
}
