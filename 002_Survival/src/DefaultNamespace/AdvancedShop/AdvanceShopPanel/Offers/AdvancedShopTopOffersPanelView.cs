/*
 * Instantiates one block per offer value through the injection container, so each block gets its
 * injected fields. For each value it picks the prefab whose Type matches the value's type and
 * parents the block under _place. Created blocks are tracked in _blocks, which both ListenBlocks
 * and DestroyAll walk.
 */
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers
{
	public class AdvancedShopTopOffersPanelView : AbstractPanel
	{
		#region Inspector
		
		[SerializeField] private Transform _place;
		[SerializeField] private List<AdvancedShopTopOffersStandardBlock> _prefabs;
		
		#endregion
		
		[Inject, UsedImplicitly] private DiContainer _di;
		
		private List<AdvancedShopTopOffersStandardBlock> _blocks = new List<AdvancedShopTopOffersStandardBlock>();
		
		public void CreateBlocks(List<AdvancedShopTopOfferValue> list)
		{
			foreach (var value in list)
				CreateBlock(value);
		}
		
		private void CreateBlock(AdvancedShopTopOfferValue value)
		{
			var prefab = _prefabs.Find(x => x.Type == value.Type);
			var block = _di.InstantiatePrefabForComponent<AdvancedShopTopOffersStandardBlock>(prefab, _place);
			block.Set(value);
			block.Show();
			_blocks.Add(block);
		}
		
		private void DestroyAll()
		{
			foreach (var block in _blocks)
				Destroy(block.gameObject);
			
			_blocks.Clear();
		}
		
		public void ListenBlocks(System.Action<AdvancedShopTopOfferValue> onBlockClick)
		{
			foreach (var block in _blocks)
				block.onClick += () => onBlockClick(block.Value);
		}
	}
}
