using Construct.Replace.Controllers;
using Construct.Replace.Signals;
using Construct.Replace.Utils;
using Construct.Replace.View;
using Construct.Replace.Windows;
using Construct.Replace.Windows.Confirm;
using Construct.Replace.Windows.Help;
using Definitions.Tools.ColorParameters;
using Installers;
using Acme.Gui.Components;
using Acme.Gui.Signals;
using Infrastructure.Services.Audio;
using LoadLevelManager.Signals;
using Acme.Cloud.DataService.Interfaces;
using Survival.Signals;
using Survival.Windows;
using Survival.Windows.HighLighting;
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
