using System;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data
{
	[Serializable]
	public class AdvancedShopCellValue
	{
		public string PurchaseUid;
		[HideInInspector] public string Uid;
		public AdvancedShopCellType Type;
		public AdvancedShopRibbonType Ribbon;
		public AdditionalCellData AdditionalData;

		public void Clone(AdvancedShopCellValue value)
		{
			PurchaseUid = value.PurchaseUid;
			Uid = value.Uid;
			Type = value.Type;
			Ribbon = value.Ribbon;
			
			// AdditionalData must already exist on this instance, as it is copied into rather than
			// replaced.
			AdditionalData.Clone(value.AdditionalData);
		}

		/// <summary>
		/// The product the cell sells (its purchase uid).
		/// </summary>
		public string UniqueValue => PurchaseUid;

		/// <summary>
		/// What the cell grants, kept in its additional data.
		/// </summary>
		public System.Collections.Generic.List<global::Survival.Controllers.ItemForAdd> Items
		{
			get => AdditionalData.Items;
			set => AdditionalData.Items = value;
		}
	}
}
