/*
 * Registers the skills services in the container. The skills data comes from the serialized asset.
 * The manager is NonLazy, so it is built at startup and its Listen hook subscribes at once.
 */
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
	public class SkillsInstaller : MonoInstaller
	{
		[SerializeField]
		private SkillsData _data;

		public override void InstallBindings()
		{
			Container.Bind<SkillsData>().FromInstance(_data).AsSingle();
			InstallSignals();
			Container.BindInterfacesAndSelfTo<SkillsUpSaver>().AsSingle();
			Container.Bind<SkillEffectsHelper>().AsSingle();
			// Binding its interfaces also registers it as IDisposable, so the container disposes
			// it and it unsubscribes.
			Container.BindInterfacesAndSelfTo<SkillEffectsManager>().AsSingle().NonLazy();
		}

		private void InstallSignals()
		{
			Container.Bind<SkillEffectChange>().AsSingle();
		}

		private void InstallWindows()
		{
		}

		private void BindInterfaceWindow<T>(T prefab) where T : Object
		{
		}

		private void BindWindow<T>(string prefabName) where T : Object
		{
		}
	}
}
