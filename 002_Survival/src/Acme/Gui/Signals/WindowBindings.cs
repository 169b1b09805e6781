using UnityEngine;
using Zenject;

namespace Acme.Gui.Signals
{
    public static class WindowBindings
    {
        /// <summary>
        /// Binds a window: its view made from the prefab at the Resources path, and its manager, one
        /// each, so the manager's OpenSignal reaches this manager.
        /// </summary>
        public static void BindWindow<TManager, TView>(this DiContainer container, string prefabPath) where TView : Object
        {
            container.Bind<TView>().FromComponentInNewPrefab(Resources.Load<TView>(prefabPath)).AsSingle();
            container.BindInterfacesAndSelfTo<TManager>().AsSingle();
        }
    }
}
