using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel
{
	/// <summary>
	/// A good the shop shows: its cell, and its buy button (shown while the cell is).
	/// </summary>
	public class AdvanceShopGoodItem
	{
		public readonly AdvancedShopCellValue Cell;
		public readonly Button UiButton = new Button { Visible = true };

		public AdvanceShopGoodItem(AdvancedShopCellValue cell) => Cell = cell;

		public class Button
		{
			public bool Visible;
		}
	}
}
