using Statistics;
using Zenject;

namespace Installers
{
	public class StatisticInstaller : MonoInstaller
	{
		public override void InstallBindings()
		{
			// NonLazy plus a fresh GameObject means the statistics manager exists as soon as this
			// context starts, even if nothing asks for it.
			Container.Bind<StatisticManager>().FromNewComponentOnNewGameObject().AsSingle().NonLazy();
		}
	}
}
