using UnityEngine;

namespace Inventory.Model
{
    /// <summary>
    /// The ashes left in a fire building.
    /// </summary>
    public class Ashes : MonoBehaviour
    {
    }
}
