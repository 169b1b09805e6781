/*
 * Registers the new description system with the container: one shared NewDescriptionsSignal, the
 * item description window loaded from its resources path, four description handlers and the
 * starter that dispatches clicks to them.
 */
using InteractableDescription.NewDescriptions.Handlers;
using Acme.Gui.Signals;
using Installers;
using UnityEngine;

namespace InteractableDescription.NewDescriptions {
    public class NewDescriptionsInstaller : BaseMonoInstaller {
        protected override void InstallSignals() {
            Container.DeclareSignal<NewDescriptionsSignal>();
            Container.Bind<NewDescriptionsSignal>().AsSingle();
        }

        protected override void InstallWindows() {
            Container.BindWindow<ItemDescriptionWindowManager, ItemDescriptionWindow>("UI/ItemDescriptionWindow");
        }

        protected override void InstallManagers() {
            // All four handlers are bound to the same IDescriptionHandler contract, so they can be
            // injected together as one list. The starter stops at the first handler whose Check
            // accepts an object, so two handlers that accept the same object compete for it.
            Container.Bind<IDescriptionHandler>()
                .To<StandartDescriptionHandler>()
                .AsTransient()
                .NonLazy();

            Container.Bind<IDescriptionHandler>()
                .To<StackedDescriptionHandler>()
                .AsTransient()
                .NonLazy();

            Container.Bind<IDescriptionHandler>()
                .To<PlayerTagDescriptionHandler>()
                .AsTransient()
                .NonLazy();

            Container.Bind<IDescriptionHandler>()
                .To<ObjectTagDescriptionHandler>()
                .AsTransient()
                .NonLazy();

            Container.BindInterfacesAndSelfTo<NewDescriptionsStarter>()
                .AsSingle()
                .NonLazy();
        }

        protected override void InstallOthers() {
        }
    }
}
