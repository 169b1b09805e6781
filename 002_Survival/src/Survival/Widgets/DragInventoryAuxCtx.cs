namespace Survival.Widgets {
	/// <summary>
	/// The name the backpack window knows the drag inventory panel by.
	/// </summary>
	public static class DragInventoryAuxCtx {
		public const string TypeId = "DragInventory";
	}
}
