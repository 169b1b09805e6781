using UnityEngine;

namespace Survival.Views.UIPanels
{
    /// <summary>
    /// Chooses the hint shown when the inventory is full.
    /// </summary>
    public class InventoryFullHintsSelector : MonoBehaviour
    {
    }
}
