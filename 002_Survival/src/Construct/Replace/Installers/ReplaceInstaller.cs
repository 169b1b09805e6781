using Construct.Replace.Signals;
using Construct.Replace.View;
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
    /// Binds replace dependencies through the base installer stages. Every stage is empty here.
    /// </summary>
    public class ReplaceInstaller : BaseMonoInstaller
    {
        protected override void InstallSignals()
        {
        }

        protected override void InstallWindows()
        {
        }

        protected override void InstallManagers()
        {
        }

        protected override void InstallOthers()
        {
        }
    }
}
