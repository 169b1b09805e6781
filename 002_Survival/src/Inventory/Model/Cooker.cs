using UnityEngine;

namespace Inventory.Model
{
    /// <summary>
    /// A building that cooks food.
    /// </summary>
    public class Cooker : MonoBehaviour
    {
    }
}
