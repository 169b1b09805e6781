using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel
{
	/// <summary>
	/// Cell with text and item slots; slot filling is delegated to UICellHelper.
	/// </summary>
	public class AbstractAdvancedShopNormalCell : AbstractAdvancedShopWithText
	{
		[SerializeField] protected List<UISimpleCell> _slots;

		public override void SetSlots(List<global::Survival.Controllers.ItemForAdd> items) =>
			UICellHelper.SetSlots(_slots, items);

		private UICellSlots _slotsView;

		/// <summary>
		/// The cell's item slots, to show a number of them and fill them one by one.
		/// </summary>
		protected UICellSlots SlotsView => _slotsView ??= new UICellSlots(_slots);

		/// <summary>
		/// The open mark of a cell already opened, and its icon.
		/// </summary>
		public GameObject Open;
		public UnityEngine.UI.Image IconOpen;
	}
}
