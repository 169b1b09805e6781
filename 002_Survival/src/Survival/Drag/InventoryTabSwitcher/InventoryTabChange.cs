using Survival.Signals;

namespace Survival.Drag.InventoryTabSwitcher
{
    /// <summary>
    /// The tab of the inventory changed.
    /// </summary>
    public class InventoryTabChange : Signal
    {
    }
}
