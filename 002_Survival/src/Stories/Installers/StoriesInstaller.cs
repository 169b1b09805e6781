/*
 * Zenject installer for the stories feature. It binds the stories asset, the story transitions and
 * signal, the story window manager and the story manager, each as a single.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using LoadLevelManager.Signals;
using Stories.Managers;
using Stories.ScriptableObjects;
using Stories.Signals;
using Stories.Views;
using UnityEngine;
using Zenject;

namespace Stories.Installers
{
	public class StoriesInstaller : MonoInstaller<StoriesInstaller>
	{
		[SerializeField] private ScriptableObjects.Stories _stories;
		[SerializeField] private StorieWindowView _window;

		public override void InstallBindings()
		{
			BindInstances();
			BindSignals();
			BindOthers();
		}

		private void BindOthers()
		{
			// OnBack is resolved at install time, not on first use, so it must already be bound,
			// for example by a parent container, before this installer runs.
			Container.Bind<StorieWindowManager>()
				.AsSingle()
				.WithArguments(_window, Container.Resolve<OnBack>());

			// The manager is created at startup and is also bound under its interfaces, IStepable
			// among them.
			Container
				.BindInterfacesAndSelfTo<StoryManager>()
				.AsSingle()
				.NonLazy();
		}

		private void BindSignals()
		{
			Container
				.Bind<StoryManager.Transitions>()
				.AsSingle()
				.NonLazy();

			// BindSignal declares the signal to the signal bus, while the next line binds the
			// Story class itself as one shared instance.
			Container.BindSignal<StoriesSignals.Story>();
			Container.Bind<StoriesSignals.Story>().AsSingle();
		}

		private void BindInstances()
		{
			Container.Bind<Stories.ScriptableObjects.Stories>()
				.FromInstance(_stories)
				.AsSingle()
				.NonLazy();
		}
	}
}
