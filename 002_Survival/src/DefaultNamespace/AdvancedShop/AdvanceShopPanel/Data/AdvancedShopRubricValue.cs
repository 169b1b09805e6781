using System;
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data
{
	[Serializable]
	public class AdvancedShopRubricValue
	{
		public string Uid;
		public string Icon;
		public List<AdvancedShopCellValue> Cells;
		
		/// <summary>
		/// Cells are copied one by one so the clone owns its own list; a null Cells on the source
		/// would throw.
		/// </summary>
		public void Clone(AdvancedShopRubricValue value)
		{
			Uid = value.Uid;
			Icon = value.Icon;
			Cells = new List<AdvancedShopCellValue>();
			
			foreach (var cell in value.Cells)
			{
				var clone = new AdvancedShopCellValue();
				clone.Clone(cell);
				Cells.Add(clone);
			}
		}

		/// <summary>
		/// The sprite of the Icon path.
		/// </summary>
		public Sprite Sprite => Resources.Load<Sprite>(Icon);

		public AdvancedShopRubricValue()
		{
		}

		/// <summary>
		/// A rubric like the other (uid, icon, place and layout), with no cells yet.
		/// </summary>
		public AdvancedShopRubricValue(AdvancedShopRubricValue value)
		{
			Uid = value.Uid;
			Icon = value.Icon;
			Id = value.Id;
			Type = value.Type;
			Slot = value.Slot;
			Cells = new List<AdvancedShopCellValue>();
		}

		/// <summary>
		/// The rubric's order among the rubrics, and the container its cells lay into.
		/// </summary>
		public int Id;
		public AdvancedShopCellType Type;
		public int Slot;

		public List<AdvancedShopCellValue> CellValues
		{
			get => Cells;
			set => Cells = value;
		}

		public string Rubric => Uid;

		/// <summary>
		/// The rubric's localized name.
		/// </summary>
		public string Name => Acme.Localization.Controllers.LocalizationManager.Instance?.Get(Uid) ?? Uid;

		public AdvancedShopRubricValue Clone()
		{
			var clone = new AdvancedShopRubricValue(this);
			foreach (var cell in Cells)
				clone.Cells.Add(cell.Copy());
			return clone;
		}

		/// <summary>
		/// Keeps only this cell.
		/// </summary>
		public AdvancedShopRubricValue Set(AdvancedShopCellValue cell)
		{
			Cells = new List<AdvancedShopCellValue> { cell };
			return this;
		}

		/// <summary>
		/// Takes the cells of the given rubrics, in order.
		/// </summary>
		public AdvancedShopRubricValue SetCellValues(IEnumerable<AdvancedShopRubricValue> values)
		{
			Cells = new List<AdvancedShopCellValue>();
			foreach (var value in values)
				Cells.AddRange(value.Cells);
			return this;
		}

		/// <summary>
		/// The rubric's cells, each a variant of its content.
		/// </summary>
		public List<AdvancedShopCellValue> variants => Cells;
	}
}
