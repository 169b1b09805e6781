using UnityEngine;

namespace Survival.Drawers.ShopCells
{
    /// <summary>
    /// The modern shop's fuel cell prefab (named only by the prefabs installer's binding).
    /// </summary>
    public class GasItem : MonoBehaviour
    {
    }
}
