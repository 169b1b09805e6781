using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    /// <summary>
    /// The running scene's container, for code that makes prefabs by name outside injection.
    /// </summary>
    public class ContextAccessor : IInitializable
    {
        public static ContextAccessor Instance { get; private set; }

        [Inject] private readonly DiContainer _container;

        public void Initialize()
        {
            Instance = this;
        }

        /// <summary>
        /// An injected copy of the prefab of that name under Resources.
        /// </summary>
        public GameObject Generate(string prefabName)
        {
            return _container.InstantiatePrefab(Resources.Load<GameObject>(prefabName), null);
        }

        /// <summary>
        /// What the running scene binds of that type, for data that is not injected.
        /// </summary>
        public T Resolve<T>() => _container.Resolve<T>();
    }
}
