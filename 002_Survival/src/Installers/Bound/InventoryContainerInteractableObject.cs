using UnityEngine;
using Zenject;

namespace Installers
{
    /// <summary>
    /// An inventory container put on the scene by its factory.
    /// </summary>
    public class InventoryContainerInteractableObject : MonoBehaviour
    {
        public class Factory : PlaceholderFactory<InventoryContainerInteractableObject>
        {
        }
    }
}
