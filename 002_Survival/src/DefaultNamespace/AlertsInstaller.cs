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
            // The alert data binding is skipped when no asset is assigned, so anything that
            // injects it needs the asset set.
            if(_alertData) Container.BindInstance(_alertData).AsSingle();
        }
    }
}
