/*
 * Zenject installer for the dialog feature. It declares the dialog and screen-state signals and
 * binds the dialog window manager to its prefab path. It also binds the Dialogs asset assigned in
 * the inspector and one StartDialogManager.
 */
using Dialogs.Managers;
using Dialogs.Signals;
using Dialogs.Views;
using Acme.Gui.Signals;
using Installers;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Dialogs.Installers
{
    public class DialogInstaller : BaseMonoInstaller
    {
        [SerializeField] Dialogs _dialogs;

        protected override void InstallSignals()
        {
            Container.DeclareSignal<DialogSignals>();
            Container.Bind<DialogSignals>().AsSingle();
            Container.DeclareSignal<ScreenStateChange>();
        }

        protected override void InstallWindows()
        {
            Container.BindWindow<DialogWindowManager, DialogWindowView>("Prefabs/UI/Dialog Window");
        }

        protected override void InstallManagers()
        {
            Container.BindValue(_dialogs);

            // NonLazy builds the manager at install time, so its Initialize subscribes without any
            // consumer asking for it. BindInterfacesAndSelfTo also exposes it as IInitializable
            // and IStepable.
            Container.BindInterfacesAndSelfTo<StartDialogManager>().AsSingle().NonLazy();
        }

        protected override void InstallOthers()
        {
            
        }
    }
}
