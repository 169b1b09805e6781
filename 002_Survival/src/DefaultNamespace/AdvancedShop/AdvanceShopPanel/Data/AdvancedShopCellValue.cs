using System;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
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

		/// <summary>
		/// The cell's texts and prices, kept in its additional data.
		/// </summary>
		public string Header { get => AdditionalData.Header; set => AdditionalData.Header = value; }
		public string Description { get => AdditionalData.Description; set => AdditionalData.Description = value; }
		public string Price { get => AdditionalData.Price; set => AdditionalData.Price = value; }
		public string OldPrice { get => AdditionalData.OldPrice; set => AdditionalData.OldPrice = value; }
		public int PercentOfDiscount => AdditionalData.Discount;

		public AdvancedShopCellType TypeCell => Type;

		/// <summary>
		/// The ribbon over the cell; ViewTag.None is no ribbon.
		/// </summary>
		public AdvancedShopRibbonType View => Ribbon;

		public static class ViewTag
		{
			public const AdvancedShopRibbonType None = AdvancedShopRibbonType.Off;
		}

		/// <summary>
		/// What the cell's additional button hands on: the product it sells.
		/// </summary>
		public string Value => PurchaseUid;

		/// <summary>
		/// The cell's place and size in its container, its open mark and the header's kind.
		/// </summary>
		public Vector2 Position;
		public Vector2 Size;
		public bool Opened;
		public Color OpenIconColor = Color.white;
		public string LodeType;
		public int PositionInRubric;

		/// <summary>
		/// A product bought once leaves the shop.
		/// </summary>
		public bool IsBoughtOneTime;

		/// <summary>
		/// A video cell with a stop timer waits that timer out after each video.
		/// </summary>
		public StopTimerSaveValue NeedStopTimer;

		/// <summary>
		/// The craft shop's cells: the product, its resource and its bonus texts.
		/// </summary>
		public AdvancedShopCellProduct Product = new AdvancedShopCellProduct();
		public AdvancedShopCellText ResourceType = new AdvancedShopCellText();
		public AdvancedShopCellText Bonus = new AdvancedShopCellText();

		/// <summary>
		/// A copy with every value of this cell (its additional data shared).
		/// </summary>
		public AdvancedShopCellValue Copy() => (AdvancedShopCellValue)MemberwiseClone();
	}
}
