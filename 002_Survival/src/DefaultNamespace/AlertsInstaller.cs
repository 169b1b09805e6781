/*
 * Registers the alert system with the Zenject container: the show signal, the alert data, show and
 * hide helpers, two alert views built from one prefab, the manager and the click actions.
 */
using DefaultNamespace;
using DefaultNamespace.Data.ForAlertJson;
using Installers;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    public class AlertsInstaller : SimpleBaseMonoInstaller
    {
        [SerializeField] AlertData _alertData;

        public override void InstallBindings()
        {
            BindSignal<AlertShowSignal>();
            // The data is bound only when assigned, but UiDataRequestor.Data receives it either
            // way.
            if(_alertData) Container.BindInstance(_alertData).AsSingle();
            UiDataRequestor.Data = _alertData;
            // The alerts the game shows and hides through these signals reach the HUD's two alert lines.
            Container.Bind<AlertsShow>().AsSingle();
            Container.Bind<AlertsHide>().AsSingle();
            // Both views load the same resource, and the ids "priority" and "second" tell the two
            // cached instances apart for injection.
            Container.Bind<UIAlert>().WithId("priority").FromComponentInNewPrefab(Resources.Load<UIAlert>("Prefabs/UI/Alert")).AsCached();
            Container.Bind<UIAlert>().WithId("second").FromComponentInNewPrefab(Resources.Load<UIAlert>("Prefabs/UI/Alert")).AsCached();
            Container.BindInterfacesAndSelfTo<AlertsManager>().AsSingle();
            Container.Bind<AlertActions>().AsSingle();
        }
    }
}
