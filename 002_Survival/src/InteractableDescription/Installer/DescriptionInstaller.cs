/*
 * Registers the description managers with the Zenject container. Each concrete manager is bound as
 * one shared instance, and each can also be resolved as a BaseDescriptionManager under an
 * ObjectDescriptionType ID. The ID bindings are transient and built by GetBase, so every resolve
 * by ID creates a new manager through the container rather than returning the singleton.
 * CopyIntoAllSubContainers repeats every binding in each sub-container, so installers in nested
 * contexts can resolve the managers as well.
 */
using InteractableDescription.Abstracts;
using InteractableDescription.Enums;
using InteractableDescription.Managers;
using InteractableDescription.Views;
using Installers;
using Zenject;

namespace InteractableDescription.Installer
{
    public class DescriptionInstaller : MonoInstaller<DescriptionInstaller>
    {
        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<CheckCondition>().AsSingle();
            Container.BindInterfacesAndSelfTo<ObjectDescriptionManager>().AsSingle().CopyIntoAllSubContainers();
            Container.BindInterfacesAndSelfTo<QuestDescriptionManager>().AsSingle().CopyIntoAllSubContainers();
            Container.BindInterfacesAndSelfTo<LinkDescriptionManager>().AsSingle().CopyIntoAllSubContainers();
            Container.BindInterfacesAndSelfTo<ItemDescriptionManager>().AsSingle().CopyIntoAllSubContainers();
            Container.BindInterfacesAndSelfTo<ItemFindDescriptionManager>().AsSingle().CopyIntoAllSubContainers();
            
            // Resolving BaseDescriptionManager with the InteractableObject ID yields a new
            // ObjectDescriptionManager, and the Quest and Link bindings below follow the same
            // pattern.
            Container
                .Bind<BaseDescriptionManager>()
                .WithId(ObjectDescriptionType.InteractableObject)
                .FromMethod(c => GetBase<ObjectDescriptionManager>(c))
                .AsTransient()
                .CopyIntoAllSubContainers();

            Container
                .Bind<BaseDescriptionManager>()
                .WithId(ObjectDescriptionType.Quest)
                .FromMethod(c => GetBase<QuestDescriptionManager>(c))
                .AsTransient()
                .CopyIntoAllSubContainers();

            Container
                .Bind<BaseDescriptionManager>()
                .WithId(ObjectDescriptionType.Link)
                .FromMethod(c => GetBase<LinkDescriptionManager>(c))
                .AsTransient()
                .CopyIntoAllSubContainers();

            // A thing's card for the thing picked, and for a thing found.
            Container
                .Bind<BaseDescriptionManager>()
                .WithId(ObjectDescriptionType.Item)
                .FromMethod(c => GetBase<ItemDescriptionManager>(c))
                .AsTransient()
                .CopyIntoAllSubContainers();

            Container
                .Bind<BaseDescriptionManager>()
                .WithId(ObjectDescriptionType.ItemFind)
                .FromMethod(c => GetBase<ItemFindDescriptionManager>(c))
                .AsTransient()
                .CopyIntoAllSubContainers();
        }

        /// <summary>
        /// Container.Instantiate fills T's constructor from the container in the inject context,
        /// which is the container doing the resolving, so a manager built in a sub-container sees
        /// that sub-container's bindings.
        /// </summary>
        private static BaseDescriptionManager GetBase<T>(InjectContext context)
            where T : BaseDescriptionManager
        {
            var builder = context.Container.Instantiate<T>();
            return builder;
        }
    }
}
