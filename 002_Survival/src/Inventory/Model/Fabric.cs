using UnityEngine;

namespace Inventory.Model
{
    /// <summary>
    /// A building that makes items.
    /// </summary>
    public class Fabric : MonoBehaviour
    {
    }
}
