/*
 * Holds the shop's rubric lists as a downloadable asset: one list for the main shop and one for
 * the craft shop, each handed out by reference through paired accessors. Clone builds a separate
 * copy of a rubric list in a non-serialized field by creating a new rubric for each entry and,
 * through it, a new object for each of its cells. Funded boxes are kept as a third serialized
 * list.
 */
using System;
using System.Collections.Generic;
using Survival.Models;
using UnityEngine;
using UnityEngine.Serialization;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data
{
	[CreateAssetMenu(fileName = "AdvancedShopData", menuName = "Advanced Shop/Data")]
	public class AdvancedShopData : DownloadableScriptableObject
	{
		[SerializeField, FormerlySerializedAs("_data")] private List<AdvancedShopRubricValue> _data;
		[SerializeField, FormerlySerializedAs("_craftData")] private List<AdvancedShopRubricValue> _craftData;
		
		[NonSerialized] private List<AdvancedShopRubricValue> _cloneData;
		
		/// <summary>
		/// Returns the serialized list itself, so any edit by a caller changes what the asset
		/// holds.
		/// </summary>
		public List<AdvancedShopRubricValue> GetAll()
		{
			return _data;
		}
		
		private void Clone(List<AdvancedShopRubricValue> data)
		{
			_cloneData = new List<AdvancedShopRubricValue>();
			
			foreach (var value in data)
			{
				var clone = new AdvancedShopRubricValue();
				clone.Clone(value);
				_cloneData.Add(clone);
			}
		}
		
		public List<AdvancedShopRubricValue> GetCraftAll() => _craftData;

		public List<AdvancedShopRubricValue> ShopRubrics => _data;

		/// <summary>
		/// The craft shop's rubrics.
		/// </summary>
		public List<AdvancedShopRubricValue> FreeRubrics => _craftData;

		/// <summary>
		/// The funded boxes the shop sells, by their product.
		/// </summary>
		[SerializeField] private List<FundedBoxValue> _fundedBoxes = new List<FundedBoxValue>();

		public List<FundedBoxValue> FundedBoxes => _fundedBoxes;

		[Serializable]
		public class FundedBoxValue
		{
			public string IapId;
			public string Icon;
			public int Count;
			public string[] Reward;
		}
	}
}
