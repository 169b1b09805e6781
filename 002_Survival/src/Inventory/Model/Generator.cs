using UnityEngine;

namespace Inventory.Model
{
    /// <summary>
    /// A building that makes power.
    /// </summary>
    public class Generator : MonoBehaviour
    {
    }
}
