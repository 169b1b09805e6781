using UnityEngine;

namespace InteractableInterface.View
{
    /// <summary>
    /// The interactable interface's view prefab (named only by the prefabs installer's field).
    /// </summary>
    public class InteractableView : MonoBehaviour
    {
    }
}
