/*
 * Checks the statistics manager through its signals and through its saved data. The first test
 * installs the statistics installer on a bare container with the three signals and a data service,
 * initializes it, then fires add, increment and set. The second test eats a fish from a HUD action
 * button, then builds a second manager over the same scene to read the count back as a next start
 * would.
 */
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
            // The data service is bound before the installer runs, so the manager has somewhere to
            // keep its values.
            container.Bind<global::Acme.Cloud.DataService.Interfaces.IDataService>().To<global::Acme.Cloud.DataService.DataService>().AsSingle();
            var installer = new GameObject("Statistics").AddComponent<StatisticInstaller>();
            container.Inject(installer);
            // Bindings are installed only after Inject has filled the installer; Initialize is
            // then called by hand on the IInitializable it binds, with no scene doing it.
            installer.InstallBindings();
            container.Resolve<IInitializable>().Initialize();
            var statistics = container.Resolve<StatisticsManager>();

            container.Resolve<StatisticsAdd>().Invoke("wood", 3);
            container.Resolve<StatisticsInc>().Invoke("wood");
            container.Resolve<StatisticsSet>().Invoke("level", 7);

            // Adding 3 and then incrementing by one gives 4, and the local entry records those two
            // events; setting level to 7 also gives a ONE_TIME_level value of 1.
            Assert.Equal(4, statistics.Get("wood"));
            Assert.Equal(2, statistics.GetLocalEntry("wood").Count);
            Assert.Equal(7, statistics.Get("level"));
            Assert.Equal(1, statistics.Get("ONE_TIME_level"));
            Object.Destroy(installer.gameObject);
        }

        // Eating from the HUD counts "Consume", kept in the data service: the statistics the next start makes
        // over it have it.
        [Fact]
        public void StatisticsCountedInOneRunAreThereInTheNext()
        {
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            scene.Resolve<Survival.Drag.PlayerBackpacks.PlayerBackpacksManager>().GetBelt().Put("fish", 1);
            Taps.Tap(scene.Resolve<Survival.Views.UIView.UIHudControlsPanel>().ButtonsArray[0]);

            // A second manager over the same container reads what the first one kept; Initialize
            // is called by hand, as nothing else starts it.
            var next = scene.Instantiate<StatisticsManager>();
            next.Initialize();
            Assert.Equal(1, next.Get("Consume"));
            Assert.Equal(1, next.GetGlobalEntry("Consume").Count);
        }
    }
}
