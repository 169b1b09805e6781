/*
 * Inventory panel that shows either the player backpack with an optional extension or a plain
 * backpack container. SetBackpack chooses the layout from the backpack's uid, sizes the inventory
 * display and hands the extension part to ExtendView through ShowExtend. Listen stores the click,
 * drag and buy handlers and copies them onto the displays; the backpack paths later reuse those
 * stored handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Containers;
using DG.Tweening;
using Survival.Controllers.ActionWithItemsButtons;
using Survival.Widgets;
using Survival.Windows.Panels.NewStations.Burner;
using UnityEngine;

namespace Survival.Drag.PlayerBackpacks
{
	public class UIInventoryPanelWithPlayerBackpacks : UIInventoryPanelExtendable
	{
		[SerializeField] private UIDragContainerDisplay _playerBackpack;
		[SerializeField] private ExtendView _extend;
		public ActionWithItemsView ActionWithItemsView;

		private Action<int, IStorage>        _onInventory;
		private Action<int, IStorage>        _onInventoryDrag;
		private UIDragItem _dragItem;
		private IStorage                     _oldStorage;
		private Action                       _onBuyOver;
		private Action                       _onBuyButtonVideo;

		public void SetBackpack(IStorage backpack, IStorage extend)
		{
			if (backpack.Uid.Contains("Player_Backpack"))
			{
				_inventory.CleanUp();
				_playerBackpack.InitializeContainer(backpack.Container, dragCount: 16,
					dragType: UIDragType.Inventory);
				_playerBackpack.DisableOverTheCountOfInitializedCells();
				_playerBackpack.Uid   = backpack.Uid;
				_playerBackpack.Type = InventoryTypes.Inventory1;

				// The cell count comes from the size word in the uid: 10, 20 or 30, or 0 when none
				// matches, plus 15 with an extension. E.g. a medium backpack with an extension
				// gives 35.
				int inventoryCount = 0;
				if (backpack.Uid.Contains("Small"))
				{
					inventoryCount = 10;
				}else if (backpack.Uid.Contains("Medium"))
				{
					inventoryCount = 20;
				}else if (backpack.Uid.Contains("Large"))
				{
					inventoryCount = 30;
				}
				
				if (extend != null)
				{
					inventoryCount += 15;
				}
				_inventory.InitializeContainer(null, inventoryCount, dragType: UIDragType.Backpack);
				_inventory.CleanUp();
				// The extension's container is shown when present; otherwise the panel's own
				// inventory storage is shown.
				_inventory.InitializeContainer(extend != null
					? extend.Container
					: _inventoryStorage.Container, inventoryCount, dragType: UIDragType.SmallInventory);
				// The backpack's own length is passed as the size, so a 16-cell backpack against
				// 35 cells counts as not yet extended to the maximum.
				ShowExtend(backpack, backpack.Container.Length, inventoryCount);

				SetVisibleBackpack(true);
			}
			else
			{
				_inventory.CleanUp();	
				_inventory.InitializeContainer(backpack.Container, backpack.Container.Length,
					dragType: UIDragType.Backpack);
				// When the size is at or under any of the capacity constants, the extension view
				// is told there is neither an extension nor a max, which hides its button if it is
				// shown.
				if ((_inventory.GetContainerSize() <= GameConstances.INVENTORY_LVL2_CAPACITY)
				    || (_inventory.GetContainerSize() <= GameConstances.INVENTORY_LVL3_CAPACITY)
				    || (_inventory.GetContainerSize() <=
				        GameConstances.DEFAULT_INVENTORY_CAPACITY))
				{
					_extend.Show(null, false,false);
				}

				InitializaeInteractable(_playerBackpack);
				SetVisibleBackpack(false);
			}
		}
		
		public void ShowExtend(IStorage backpack, int sizeExtend, int extendMax)
		{
			if (backpack.Uid.Contains("Player_Backpack"))
			{
				bool isExtend = sizeExtend < extendMax;
				// A slot count that has reached the maximum counts as maxed: the extension container is
				// cleared and the button state updated.
				bool isExtendMax = sizeExtend >= extendMax;
				// When not yet maxed, the marker goes at sizeExtend - 1, e.g. 16 cells gives
				// position 15 and activates the object at index 16. When maxed, a fixed 15 is
				// passed.
				_extend.ShowExtendButton(isExtend, isExtend?sizeExtend - 1:15);
				_extend.Show(backpack, !isExtendMax, isExtendMax);
			}
			else
			{
				_extend.ShowExtendButton(false, 0);
				_extend.Show(null, false, true);
			}
		}

		public void RefreshBackpack(IStorage backpack, IStorage extend)
		{
			SetBackpack(backpack, extend);
			RefreshInventory();
		}

		private void SetVisibleBackpack(bool visible)
		{
			_playerBackpack.Show(visible);
		}

		private void InitializaeInteractable(UIDragContainerDisplay container)
		{
			// These copy the handlers stored by Listen; if called before Listen, they assign
			// nulls.
			container.OnClick  = _onInventory;
			container.OnUp     = _onInventoryDrag;
			container.DragItem = _dragItem;
		}

		public override void Listen(Action<int, IStorage> onInventory, Action<int, IStorage> onInventoryDrag, Action onBuy
			, Action onBuyVideo, UIDragItem dragItem)
		{
			_onInventory     = onInventory;
			_onInventoryDrag = onInventoryDrag;
			_onBuyOver         = onBuy;
			_onBuyButtonVideo  = onBuyVideo;
			_dragItem          = dragItem;

			ListenBackpack();
			ListenExtend();
			_buyCells.Listen(_onBuyOver);
			_buyVideo.Listen(_onBuyButtonVideo);
		}

		private void ListenBackpack()
		{
			InitializaeInteractable(_inventory);
		}

		private void ListenExtend()
		{
			InitializaeInteractable(_extend.ExtendContainer);
		}

		public override void Unlisten()
		{
			_inventory.Unlisten();
		}

		public Vector2 GetBackpackCellPosition(int index)
		{
			return _extend.ExtendContainer.GetCellPosition(index);
		}

		public void ListenExtendButton(Action onExtend)
		{
			// Each call adds another subscriber, so calling it twice runs the handler twice per
			// click.
			_extend.ExtendButton.onClick += onExtend;
		}
		
		public List<AbstractDragCell> GetCells()
		{
			return _extend.ExtendContainer.GetCells();
		}
	}
}
