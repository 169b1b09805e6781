namespace Survival.Drag.InventoryTabSwitcher
{
    /// <summary>
    /// The windows the inventory's tabs open by name.
    /// </summary>
    public static class ScreenNames
    {
        public const string TABS = nameof(InventoryTabOpenManager);
    }
}
