namespace Dublons
{
    using Dublons.Signals;
    using Acme.Gui.Controllers;
    using Zenject;

    public class DublonsInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            // The player whose dublons these are (its gold), loaded before the managers read it, while the survival
            // installer binds none.
            Container.BindInterfacesAndSelfTo<Survival.Controllers.PlayerManager>().AsSingle();
            // Signals are a single shared instance, so DublonsManager and DublonOffersManager see
            // the same events.
            Container.Bind<DublonSignals>().AsSingle();
            // Binding the interfaces lets Zenject call Initialize and Dispose.
            Container.BindInterfacesAndSelfTo<DublonsManager>().AsSingle();
            
            Container.BindInterfacesAndSelfTo<DublonOffersManager>().AsSingle();
        }
    }
}
