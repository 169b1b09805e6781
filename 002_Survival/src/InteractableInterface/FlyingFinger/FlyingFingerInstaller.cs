/*
 * Wires the pointing finger: the signal declared under id 0 plus a shared binding of it, one view
 * created from the FlyingFinger prefab in resources, and the manager that passes the signal on to
 * that view.
 */
using InteractableInterface.Interfaces;
using Installers;
using UnityEngine;

namespace InteractableInterface.FlyingFinger {
    public class FlyingFingerInstaller : BaseMonoInstaller {
        protected override void InstallSignals() {
            Container
                .DeclareSignal<FlyingFingerSignal>()
                .WithId(0);
            // The game's signal itself, shared by those who point the finger and its manager.
            Container.Bind<FlyingFingerSignal>().AsSingle();
        }

        protected override void InstallWindows() {
            Container.Bind<FlyingFingerView>().FromComponentInNewPrefab(Resources.Load<FlyingFingerView>("FlyingFinger")).AsSingle();
        }

        protected override void InstallManagers() {
            // Binding to its interfaces is what makes the container call Initialize and Dispose on
            // the manager.
            Container.BindInterfacesAndSelfTo<FlyingFingerManager>()
                .AsSingle()
                .NonLazy();
        }

        protected override void InstallOthers() {
        }
    }
}
