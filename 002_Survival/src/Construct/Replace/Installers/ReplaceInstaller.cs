using Construct.Replace.Signals;
using Installers;
using Acme.Gui.Signals;
using LoadLevelManager.Signals;
using Acme.Cloud.DataService.Interfaces;
using Survival.Signals;
using Survival.Windows;
using UnityEngine;
using Zenject;

namespace Construct.Replace.Installers
{
    /// <summary>
    /// Binds replace dependencies through the base installer stages: the replace signals and the replace mode's driver.
    /// </summary>
    public class ReplaceInstaller : BaseMonoInstaller
    {
        protected override void InstallSignals()
        {
            Container.Bind<ReplaceSignals.Init>().AsSingle();
            Container.Bind<ReplaceSignals.Choose>().AsSingle();
            Container.Bind<ReplaceSignals.Replace>().AsSingle();
            Container.Bind<ReplaceSignals.Highlight>().AsSingle();
            Container.Bind<ReplaceSignals.Reset>().AsSingle();
            Container.Bind<ReplaceSignals.Rotate>().AsSingle();
            Container.Bind<ReplaceSignals.Upgrade>().AsSingle();
            Container.Bind<ReplaceSignals.Remove>().AsSingle();
            Container.Bind<ReplaceSignals.Craft>().AsSingle();
            Container.BindInterfacesAndSelfTo<ReplaceSignals>().AsSingle().NonLazy();
        }

        protected override void InstallWindows()
        {
        }

        protected override void InstallManagers()
        {
            // Replace mode's driver: it takes a building up and puts it where the preview stands.
            Container.BindInterfacesAndSelfTo<DefaultNamespace.NewBuildProxyReplacer>().AsSingle();
        }

        protected override void InstallOthers()
        {
        }
    }
}
