using EnvironmentMobile;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    public class EnvironmentMobileInstaller : MonoInstaller
    {
        [SerializeField] private EnvironmentMobileData _environmentMobileData;
        
        public override void InstallBindings()
        {
            // Binds the inspector-assigned asset as a single shared instance for injection.
            Container.Bind<EnvironmentMobileData>().FromInstance(_environmentMobileData).AsSingle();
        }
    }
}
