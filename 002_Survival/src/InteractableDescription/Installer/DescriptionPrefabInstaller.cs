/*
 * Binds what a description prefab context needs through the install steps of BaseMonoInstaller.
 * These are two signal objects, the two window views, the DescriptionManager together with the
 * list of per-type managers it switches between, the tutorial notification and the crafting
 * manager. The window views are created from prefabs under Resources and are supplied only to
 * DescriptionManager.
 */
using System.Collections.Generic;
using InteractableDescription.Abstracts;
using InteractableDescription.Component;
using InteractableDescription.Enums;
using InteractableDescription.Managers;
using InteractableDescription.Signals;
using InteractableDescription.Views;
using Installers;
using LocalPushNotification.StationPush;
using Survival.Windows.Panels;
using UnityEngine;
using Zenject;

namespace InteractableDescription.Installer
{
    public class DescriptionPrefabInstaller : BaseMonoInstaller
    {
        [SerializeField] private StationPushListener _stationPush;
        protected override void InstallSignals()
        {
            Container.Bind<DescriptionClick>().AsSingle();
            Container.Bind<DescriptionHide>().AsSingle();
        }

        protected override void InstallWindows()
        {
            BindDescriptionWindow<InteractableObjectDescription>("InteractableObjectDescription");
            BindDescriptionWindow<QuestDescription>("QuestDescription");
        }

        protected override void InstallManagers()
        {
            Container.BindInterfacesAndSelfTo<DescriptionManager>().AsSingle();
            // The managers of each object type the descriptions installer binds, as the description manager switches them.
            Container.Bind<List<BaseDescriptionManager>>().FromMethod(c => new List<BaseDescriptionManager> { c.Container.Resolve<ObjectDescriptionManager>(),
                c.Container.Resolve<QuestDescriptionManager>(), c.Container.Resolve<LinkDescriptionManager>(),
                c.Container.Resolve<ItemDescriptionManager>(), c.Container.Resolve<ItemFindDescriptionManager>() }).AsSingle().WhenInjectedInto<DescriptionManager>();
        }

        protected override void InstallOthers()
        {
            // TutorialNotification receives the serialized StationPushListener as an extra
            // constructor argument, taken from the inspector field rather than from the container.
            Container.Bind<TutorialNotification>().AsSingle().WithArguments(_stationPush);
            // The crafting screen's manager the station push listener injects.
            Container.Bind<CraftStudiedInfoManager>().AsSingle();
        }

        private void BindDescriptionWindow<T>(string prefabName)
            where T : BaseDescription
        {
            // The binding is transient, so each injection into DescriptionManager instantiates a
            // fresh copy of the prefab loaded from Resources/Prefabs/Description/ plus the given
            // name, placed under a DescriptionWindow group object. CopyIntoDirectSubContainers
            // repeats the binding one level down.
            Container.BindInterfacesAndSelfTo<T>().FromComponentInNewPrefab(Resources.Load<GameObject>("Prefabs/Description/" + prefabName))
                .UnderTransformGroup("DescriptionWindow")
                .AsTransient()
                .WhenInjectedInto<DescriptionManager>()
                .CopyIntoDirectSubContainers();
        }
    }
}
