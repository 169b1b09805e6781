using Statistics;
using Zenject;

namespace Installers
{
	public class StatisticInstaller : MonoInstaller
	{
		public override void InstallBindings()
		{
			// NonLazy means the statistics manager exists as soon as this context starts, even if
			// nothing asks for it.
			Container.BindInterfacesAndSelfTo<StatisticsManager>().AsSingle().NonLazy();
		}
	}
}
