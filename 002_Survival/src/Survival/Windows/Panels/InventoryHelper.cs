using Containers;
using Containers.Controllers;
using Survival.Controllers;
using Survival.Widgets;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// A panel's cell clicked selects its thing; dragged, the drag item picks from its container.
    /// </summary>
    public static class InventoryHelper
    {
        public static void HandleClick(int index, IStorage storage, SelectionManager selection) =>
            selection.Click(index, storage as StackContainer);

        public static void HandleDrag(int index, IStorage storage, UIDragItem dragItem)
        {
            dragItem.From = storage as StackContainer;
            dragItem.Get(PickupPool.Pool);
        }
    }
}
