using UnityEngine;

namespace Inventory.Model
{
    /// <summary>
    /// A building that keeps items.
    /// </summary>
    public class Building : MonoBehaviour
    {
    }
}
