using System.Collections.Generic;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells.ContainersForCells
{
    /// <summary>
    /// Marks how many store cells of the listed types this container can hold; FillPlaces counts
    /// the cells already placed and is not set from the Inspector.
    /// </summary>
    public class ContainerForShopCells : MonoBehaviour
    {
        public List<AdvancedShopCellType> ForCells;
        public int MaxPlaces;
        [HideInInspector] public int FillPlaces;

        /// <summary>
        /// True once FillPlaces reaches MaxPlaces, so a MaxPlaces of zero or less reports full from
        /// the start.
        /// </summary>
        public bool IsFull()
        {
            return FillPlaces >= MaxPlaces;
        }

        /// <summary>
        /// The rubric layout the container is for (its cells' type and slot), and the selector that makes
        /// its cells.
        /// </summary>
        public AdvancedShopCellType Type;
        public int Slot;
        public ShopCellsSelector Select;
    }
}
