using Statistics;
using Statistics.Signals;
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
			// The statistics signals, one of each for the game, so the senders and the manager meet.
			Container.Bind<StatisticsAdd>().AsSingle();
			Container.Bind<StatisticsInc>().AsSingle();
			Container.Bind<StatisticsSet>().AsSingle();
			Container.Bind<StatisticsChange>().AsSingle();
			Container.Bind<StatisticEvent>().AsSingle();
			Container.Bind<StatisticsHappened>().AsSingle();
		}
	}
}
