using UnityEngine;
using Zenject;

namespace Installers
{
    public class BootInstaller : MonoInstaller
    {
        /// <summary>
        /// Puts the object at the root of its scene (no parent); false when there is no object.
        /// </summary>
        public static bool TryInstantiateIntoSceneRoot(GameObject go)
        {
            if (go == null)
                return false;
            go.transform.SetParent(null);
            return true;
        }
    }
}
