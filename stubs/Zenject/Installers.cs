// Stand-in for Zenject (dependency injection): installers. A context injects each installer (setting
// its Container) and then calls its InstallBindings.
using UnityEngine;

namespace Zenject
{
    public class MonoInstaller : MonoBehaviour
    {
        [Inject] protected DiContainer _container;
        public DiContainer Container { get { return _container; } }
        public virtual void InstallBindings() { }
    }

    public class MonoInstaller<TDerived> : MonoInstaller { }

    public class ScriptableObjectInstaller : ScriptableObject
    {
        [Inject] protected DiContainer _container;
        public DiContainer Container { get { return _container; } }
        public virtual void InstallBindings() { }
    }

    public class ScriptableObjectInstaller<TDerived> : ScriptableObjectInstaller { }
}
