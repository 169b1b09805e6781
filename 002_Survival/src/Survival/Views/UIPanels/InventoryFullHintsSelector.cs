using UnityEngine;

namespace Survival.Views.UIPanels
{
    /// <summary>
    /// Chooses the hint shown when the inventory is full.
    /// </summary>
    public class InventoryFullHintsSelector : MonoBehaviour
    {
        [SerializeField] private DefaultNamespace.Survival.SequenceStation.InventoryFullHint[] _hints;

        /// <summary>
        /// Shows the hint over that place.
        /// </summary>
        public void Activate(int index)
        {
            if (index < _hints.Length)
                _hints[index].AnimatedShow(index);
        }

        public void Activate(int index, string text, string icon) => Activate(index);
    }
}
