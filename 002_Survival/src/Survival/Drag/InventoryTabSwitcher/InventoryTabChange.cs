using Survival.Signals;

namespace Survival.Drag.InventoryTabSwitcher
{
    /// <summary>
    /// The tab of the inventory changed.
    /// </summary>
    public class InventoryTabChange : Signal
    {
        /// <summary>
        /// The storages the standard and the third tab open (the extra storages' uids); a tab made the equipped one.
        /// </summary>
        public string NameStandartOpenBuffer = "add_inventory_0";

        public string NameThirdOpenBuffer = "add_inventory_1";

        public void TabsEquip(int index) => Fire();
    }
}
