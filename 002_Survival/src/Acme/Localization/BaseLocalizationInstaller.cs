using UnityEngine;
using Zenject;

namespace Acme.Localization
{
	public abstract class BaseLocalizationInstaller : MonoInstaller
	{
		[SerializeField]
		private LanguageGroups _groups;

		protected abstract PlainLocalizationData Data { get; }

		public override void InstallBindings()
		{
			Container.Bind<PlainLocalizationData>().FromInstance(Data).AsSingle();
			Container.BindInterfacesAndSelfTo<Controllers.LocalizationManager>().AsSingle();
			Container.Bind<LanguageGroups>().FromInstance(_groups).AsSingle();
		
			InstallSignals();
		}

		private void InstallSignals()
		{
			var signal = Container.DeclareSignal<Signals.OnLocalizationLoaded>();
			Container.BindSignal<Signals.OnLocalizationLoaded>().ToMethod<Controllers.LocalizationManager>(x => x.OnLoaded).FromResolve();
			Container.BindInterfacesAndSelfTo<Signals.LocalizationLoaded>().AsSingle().WithArguments(signal);
			
#if UNITY_EDITOR
            var changeLanguageSignal = Container.DeclareSignal<Signals.OnLocalizationChanged>();
            Container.BindSignal<Signals.OnLocalizationChanged>().ToMethod<Controllers.LocalizationManager>(x => x.ChangeLanguage).FromResolve();
            Container.BindInterfacesAndSelfTo<Signals.LocalizationChanged>().AsSingle().WithArguments(changeLanguageSignal);
#endif
		}
	}
}
