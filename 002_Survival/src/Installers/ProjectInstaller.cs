using Acme.Cloud.DataService;
using Acme.Cloud.DataService.Interfaces;
using LoadLevelManager;
using Spreadsheets.Time;
using Zenject;

namespace Installers
{
    /// <summary>
    /// The project context's services that the components GameInstaller binds inject (GameTimer:
    /// the data service, the time provider and the end-of-timer signal; Loading: the level
    /// manager) and that no other installer binds; one of each for the whole game.
    /// </summary>
    public class ProjectInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<IDataService>().To<DataService>().AsSingle();
            Container.Bind<DateTimeProvider>().AsSingle();
            Container.BindInterfacesAndSelfTo<EndGameTimer>().AsSingle();
            Container.Bind<LevelManager>().AsSingle();
        }
    }
}
