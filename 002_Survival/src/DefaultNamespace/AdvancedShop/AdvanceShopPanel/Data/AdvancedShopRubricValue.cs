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
	}
}
