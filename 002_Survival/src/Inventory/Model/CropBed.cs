using UnityEngine;

namespace Inventory.Model
{
    /// <summary>
    /// A bed where crops grow.
    /// </summary>
    public class CropBed : MonoBehaviour
    {
    }
}
