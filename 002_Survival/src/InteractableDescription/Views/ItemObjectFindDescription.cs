using UnityEngine;

namespace InteractableDescription.Views
{
    /// <summary>
    /// The description of an item found in an object.
    /// </summary>
    public class ItemObjectFindDescription : MonoBehaviour
    {
    }
}
