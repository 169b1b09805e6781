using InteractableInterface.Interfaces;
using Installers;
using UnityEngine;

namespace InteractableInterface.FlyingFinger {
    public class FlyingFingerInstaller : BaseMonoInstaller {
        /// <summary>
        /// The signal is declared with id 0, so subscribers must use that same id.
        /// </summary>
        protected override void InstallSignals() {
            Container
                .DeclareSignal<FlyingFingerSignal>()
                .WithId(0);
        }

        protected override void InstallWindows() {
        }

        /// <summary>
        /// NonLazy creates the manager at install time, before anything asks for it.
        /// </summary>
        protected override void InstallManagers() {
            Container.BindInterfacesAndSelfTo<FlyingFingerManager>()
                .AsSingle()
                .NonLazy();
        }

        protected override void InstallOthers() {
        }
    }
}
