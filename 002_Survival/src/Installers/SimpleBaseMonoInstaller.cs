using UnityEngine;
using Zenject;

namespace Installers
{
	public class SimpleBaseMonoInstaller : MonoInstaller
	{
		/// <summary>
		/// The same prefab instance is returned for every request, and only WindowManager can
		/// receive it; any other consumer fails to resolve.
		/// </summary>
		protected void BindInterfaceWindow<T>(T prefab) where T : UnityEngine.Object
		{
			Container.BindInterface<T>().FromMethod(context => prefab).AsCached().WhenInjectedInto<WindowManager>();
		}

		/// <summary>
		/// NonLazy forces the Resources load when the container starts, even though the binding is
		/// only visible to Window2048.
		/// </summary>
		protected void BindWindow<T>(string prefabName) where T : UnityEngine.Object
		{
			Container.Bind<T>().FromResourceCache(prefabName).AsCached().WhenInjectedInto<Window2048>().NonLazy();
		}

		/// <summary>
		/// Binds a signal as one instance shared by all who listen to it or fire it.
		/// </summary>
		protected void BindSignal<T>()
		{
			Container.Bind<T>().AsSingle();
		}
	}
}
