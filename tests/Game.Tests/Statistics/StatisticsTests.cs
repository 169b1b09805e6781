using Installers;
using Statistics;
using Statistics.Signals;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Statistics
{
    public class StatisticsTests
    {
        [Fact]
        public void SignalsAddIncrementAndSetTheKeptValues()
        {
            var container = new DiContainer();
            container.Bind<StatisticsAdd>().AsSingle();
            container.Bind<StatisticsInc>().AsSingle();
            container.Bind<StatisticsSet>().AsSingle();
            var installer = new GameObject("Statistics").AddComponent<StatisticInstaller>();
            container.Inject(installer);
            installer.InstallBindings();
            container.Resolve<IInitializable>().Initialize();
            var statistics = container.Resolve<StatisticsManager>();

            container.Resolve<StatisticsAdd>().Invoke("wood", 3);
            container.Resolve<StatisticsInc>().Invoke("wood");
            container.Resolve<StatisticsSet>().Invoke("level", 7);

            Assert.Equal(4, statistics.Get("wood"));
            Assert.Equal(2, statistics.GetLocalEntry("wood").Count);
            Assert.Equal(7, statistics.Get("level"));
            Assert.Equal(1, statistics.Get("ONE_TIME_level"));
            Object.Destroy(installer.gameObject);
        }
    }
}
