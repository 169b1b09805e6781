using UnityEngine;

namespace Survival.Widgets.UI.Cells_Controllers
{
    /// <summary>
    /// A craft block's slot: the count its view shows, and the cell item it holds.
    /// </summary>
    public class CraftBlockSlotCellHolderController : MonoBehaviour
    {
        public class View
        {
            public int ItemCount;
        }

        public View ViewController = new View();

        public void RemoveItem() => GetComponent<CellView>().GetCell().Reset();
    }
}
