using UnityEngine;
using Zenject;

namespace Things.Installers
{
    /// <summary>
    /// Zenject installer that registers the inventory bindings; as written it binds nothing.
    /// </summary>
    public class InventoryInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
        }
    }
}
