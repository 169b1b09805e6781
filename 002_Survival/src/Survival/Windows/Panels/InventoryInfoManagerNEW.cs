/*
 * Drives the inventory info panel, which shows the player's equipment, backpack and belt and moves
 * items between them. Initialize reads the player save data, installs the cell filter and opens
 * the belt; every Attach refreshes the worn backpack, one-shot belt unlocks and equipped body
 * parts. Listen routes the view's click and drag events to the belt manager's HUD and answers the
 * put-in-player signal by distributing the player's items into belt and backpack cells by kind.
 * Filter, PutFilter and CheckBackpacks hold the placement rules and show status hints when a move
 * is refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Containers;
using Containers.Controllers;
using Containers.Models;
using Newtonsoft.Json;
using Other;
using Save;
using Save.Models;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Player3d;
using Survival.Signals;
using Survival.Views.Panels;
using Survival.Views.HintStatus.Types;
using Survival.Widgets;
using Things;
using Things.Controllers;
using Things.Models;
using UI;
using UnityEngine;
using Zenject;

namespace Survival.Windows.Panels
{
	public class InventoryInfoManagerNEW : IInitializable, IBackpack, IPanel
	{
		private readonly UIInventoryInfoPanelNEW _view;

		private readonly PlayerManager _playerManager;

		private readonly PlayerStatus _status;

		private readonly SelectionManager _selectionManager;

		private readonly UIDragItem _dragItem;

		private readonly IStorage _equipment;

		private readonly IStorage _backpack;

		private readonly IStorage _belt;

		private readonly HudBeltManager _beltManager;

		private readonly Player3dManager _player3DManager;

		private readonly PlayerBackpackActivate _backpackActivate;

		private readonly PlayerBackpacksManager _playerBackpacksManager;

		private readonly Survival.Views.HintStatus.HintStatusManager _hintStatusManager;

		private readonly AddItemGroup _addItemGroup;

		private readonly PlayerBackpackActivate _playerBackpackActivate;

		private readonly Survival.Signals.PutInPlayer _putInPlayer;

		private readonly InventoryInfoManagerNEW.Transitions _transitions;

		private readonly AudioPlayer _audioPlayer;

		private PlayerJson _player;

		/// <summary>
		/// True between Listen and Unlisten; Filter only restricts belt cells while this is set.
		/// </summary>
		private bool _isListen;

		public string Uid
		{
			get
			{
				return "inventory_info_panel";
			}
		}

		public void Initialize()
		{
			this._player = this._playerManager.GetPlayerJson();
			this._view.SelectState();
			this._view.Filter = this.Filter;
			this._beltManager.OpenInventory();
		}

		/// <summary>
		/// Cells outside this panel's belt, and all cells while not listening, pass. A belt cell is
		/// refused only when it is empty and the equipment has no FREE_HAND body entry, so filled
		/// cells always pass.
		/// </summary>
		private bool Filter(Cell cell, int index, CellContainer container)
		{
			bool result = true;
			if (this._isListen && container.Uid == "inventory_info_panel.belt")
			{
				result = !((container.Storage as Storage).Cells[index].IsEmpty() && !this._status.HasBody(IconUids.FREE_HAND, this._equipment));
			}
			return result;
		}

		private void ShowHintNoSpace()
		{
			var result = this._hintStatusManager.Create("lack_space_inventory");
			this._hintStatusManager.SetVisible(HintStatusType.RIGHT_MIDDLE, result);
		}

		/// <summary>
		/// Refuses the move and shows the no-space hint when no backpack is selected and the item
		/// changes container, or when an item is dragged from the player backpack into an empty
		/// belt cell of this panel at another position.
		/// </summary>
		private bool CheckBackpacks(Cell dragCell, Cell toCell)
		{
			bool result = true;
			if ((string.IsNullOrEmpty(this._view.SelectionManager.CurrentBackpackUid) && dragCell.container != toCell.container) || ((dragCell.container != toCell.container || dragCell.Index != toCell.Index) && dragCell.Uid == "player.backpack" && toCell.Uid == "inventory_info_panel.belt" && toCell.IsEmpty()))
			{
				result = false;
				this.ShowHintNoSpace();
			}
			return result;
		}

		/// <summary>
		/// Checks run in order: an item whose StoragePriority exceeds the current selection's is
		/// refused for both backpack storages and the locked belt; the locked belt ("belt" with
		/// cell 0 not activated) is refused anyway with its own hint. Example: priority 3 into a
		/// backpack with current priority 2 is refused. Otherwise a put fails only with the
		/// bucket-use icon, onto this panel's belt, onto an item of equal priority whose stack is
		/// not full.
		/// </summary>
		private bool PutFilter(SelectionManager.PutFilterData data)
		{
			bool isInfoBackpack = data.Storage.Uid == "inventory_info_panel.backpack";
			bool isPlayerBackpack = data.Storage.Uid == "player.backpack";
			bool isInfoBelt = data.Storage.Uid == "inventory_info_panel.belt";
			bool isLockedBelt = data.Storage.Uid == "belt" && !this._belt.Cells[0].IsActivated;
			bool result;
			if ((isInfoBackpack || isPlayerBackpack || isLockedBelt) && data.DragCell.Item.StoragePriority > this._view.SelectionManager.CurrentStoragePriority)
			{
				this._hintStatusManager.SetVisible(HintStatusType.RIGHT_MIDDLE, this._hintStatusManager.Create("can_not_put_in_this_backpack"));
				result = false;
			}
			else
			{
				if (isLockedBelt)
				{
					this._hintStatusManager.SetVisible(HintStatusType.RIGHT_MIDDLE, this._hintStatusManager.Create("cant_be_on_belt"));
					result = false;
				}
				else
				{
					result = !(this._selectionManager.CurrentIcon == IconUids.BUCKET_USE && isInfoBelt && data.ToCell.Item.StoragePriority == data.DragCell.Item.StoragePriority && data.ToCell.Quantity != data.ToCell.StackSize);
				}
			}
			return result;
		}

		public void Attach(Transform parent)
		{
			this._view.transform.SetParent(parent, false);
			this._view.gameObject.name = this.Uid;
			this._view.gameObject.SetActive(true);
			// Refresh runs on every attach so the panel reflects changes made while it was hidden.
			this.Refresh();
		}

		public void Detach()
		{
			this._view.transform.SetParent(null, false);
			this._view.gameObject.hideFlags = HideFlags.HideInHierarchy;
			this._view.gameObject.SetActive(false);
		}

		/// <summary>
		/// DataUpdate runs before subscribing so handlers see fresh view data. OnBeltDrag has two
		/// handlers, OnInventoryDrag and OnBeltDrag; Unlisten must remove each one it adds.
		/// </summary>
		public void Listen()
		{
			this._view.DataUpdate();
			this._view.OnEquipment += this.OnInventory;
			this._view.OnBackpack += this.OnInventory;
			this._view.OnBelt += this.OnInventory;
			this._playerBackpacksManager.OnPlayer += this.OnInventory;
			this._view.OnBeltDrag += this.OnInventoryDrag;
			this._view.OnBackpackDrag += this.OnInventoryDrag;
			this._beltManager.OnClickSlot += this.OnBeltClick;
			this._view.OnBeltEditName += this.ChangeName;
			this._view.OnBeltDrag += this.OnBeltDrag;
			this._putInPlayer.Listen(new Action(this.PutInPlayer));
			this._isListen = true;
		}

		public void Unlisten()
		{
			this._view.OnEquipment -= this.OnInventory;
			this._view.OnBackpack -= this.OnInventory;
			this._view.OnBelt -= this.OnInventory;
			this._playerBackpacksManager.OnPlayer -= this.OnInventory;
			this._view.OnBeltDrag -= this.OnInventoryDrag;
			this._view.OnBackpackDrag -= this.OnInventoryDrag;
			this._beltManager.OnClickSlot -= this.OnBeltClick;
			this._view.OnBeltEditName -= this.ChangeName;
			this._view.OnBeltDrag -= this.OnBeltDrag;
			this._view.Unlisten();
			this._putInPlayer.Unlisten();
			this._isListen = false;
		}

		private void OnInventory(int index, IStorage storage)
		{
			// Clicks report false to the belt HUD and drags report true.
			this._beltManager.OnHud(false);
		}

		private void OnInventoryDrag(int index, IStorage storage)
		{
			this._beltManager.OnHud(true);
		}

		private void OnBeltClick(int index, IStorage storage)
		{
		}

		private void ChangeName()
		{
		}

		private void OnBeltDrag(int index, IStorage storage)
		{
		}

		private void PutInPlayer()
		{
			this.DistributionItemsInRightPlaces();
		}

		/// <summary>
		/// Walks the player's items from last to first. Stops and returns false at the first
		/// clothing, armor container, backpack or tool that finds no place; items of other kinds
		/// that fail are skipped without affecting the result.
		/// </summary>
		public bool DistributionItemsInRightPlaces()
		{
			bool result = true;
			for (int i = this._player.Items.Count - 1; i >= 0; i--)
			{
				Item item = this._player.Items[i];
				if (!this.DistributionItem(item))
				{
					if (item.Kind == ThingTypes.ARMOR_CONTAINER || item.Kind == ThingTypes.CLOTHES || item.Kind == ThingTypes.BACKPACK || item.Kind == ThingTypes.TOOLS)
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}

		public bool DistributionItem(Item item)
		{
			// Picks the placement by kind; any other kind, or a failed placement, returns false.
			return item.Kind == ThingTypes.CLOTHES && this.TryPutCloth(item) || ((item.Kind == ThingTypes.ARMOR_CONTAINER || item.Kind == ThingTypes.BACKPACK) && this.TryPutBackpack(item) || (item.Kind == ThingTypes.TOOLS && this.TryPutTools(item)));
		}

		/// <summary>
		/// First empty backpack cell wins. The belt is tried only when at least one belt entry is
		/// not empty, and here belt cells need only be empty, with no activation check.
		/// </summary>
		private bool TryPutBackpack(Item item)
		{
			bool result = false;
			foreach (Cell cell in this._backpack.Cells)
			{
				if (cell.IsEmpty())
				{
					cell.Put(item);
					result = true;
					break;
				}
			}
			if (!result && !this._belt.All(c => c.IsEmpty()))
			{
				foreach (Cell beltCell in this._belt.Cells)
				{
					if (beltCell.IsEmpty())
					{
						beltCell.Put(item);
						result = true;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Only clothing whose body part is belt, boots, gloves, hat, hood, pants or shirt is
		/// placed, and always on the belt; any other body part returns false.
		/// </summary>
		private bool TryPutCloth(Item item)
		{
			string bodyPart = this._status.GetBodyByUid(item.Uid);
			if (bodyPart != IconUids.BELT)
			{
				if (bodyPart != IconUids.BOOTS)
				{
					if (bodyPart != IconUids.GLOVES)
					{
						if (bodyPart != IconUids.HAT)
						{
							if (bodyPart != IconUids.HOOD)
							{
								if (bodyPart != IconUids.PANTS)
								{
									if (bodyPart != IconUids.SHIRT)
									{
										return false;
									}
								}
							}
						}
					}
				}
			}
			return this.DistributionItemOnBelt(item);
		}

		/// <summary>
		/// A belt cell takes the item when it is empty and either its uid is "belt" or it has been
		/// activated; the first such cell wins.
		/// </summary>
		public bool DistributionItemOnBelt(Item item)
		{
			foreach (Cell cell in this._belt.Cells)
			{
				if (cell.IsEmpty() && (cell.Uid == "belt" || cell.IsActivated))
				{
					cell.Put(item);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Placement "belt" uses the same rule as DistributionItemOnBelt, "backpack" goes through
		/// TryPutBackpack, and any other placement returns false.
		/// </summary>
		private bool TryPutTools(Item item)
		{
			string placement = item.Placement;
			bool result;
			if (placement != "belt")
			{
				if (placement != "backpack")
				{
					return false;
				}
				result = this.TryPutBackpack(item);
			}
			else
			{
				foreach (Cell cell in this._belt.Cells)
				{
					if (cell.IsEmpty() && (cell.Uid == "belt" || cell.IsActivated))
					{
						cell.Put(item);
						return true;
					}
				}
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The backpack refresh runs first. The two unlock flags are reset after use so each unlock
		/// reaches the belt manager once; belt and equipment are refreshed after the unlocks.
		/// </summary>
		private void Refresh()
		{
			this.RefreshPlayerBackpack();
			if (this._player.UnlockQuestBelt)
			{
				this._beltManager.UnlockBelt();
				this._player.UnlockQuestBelt = false;
			}
			if (this._player.UnlockAddBelt)
			{
				this._beltManager.OpenNewSlot();
				this._player.UnlockAddBelt = false;
			}
			this.RefreshBelt();
			this.RefreshEquipment();
		}

		private void RefreshBelt()
		{
			this._view.SetBack(new Func<Cell, IList<Cell>>(this._playerBackpacksManager.GetList));
			this._view.SetBelt(new Func<Cell, IList<Cell>>(this._playerBackpacksManager.GetList));
			// Unlock entries 0 and 1 are bound to the belt manager's UnlockBelt and OpenNewSlot,
			// in that order.
			this._view.SelectionManager.UnlockedIndexs[0].Done(new Action<bool>(this._beltManager.UnlockBelt));
			this._view.SelectionManager.UnlockedIndexs[1].Done(new Action<bool>(this._beltManager.OpenNewSlot));
			this._beltManager.Container.OnSetStorage.Put(this._view.SelectionManager.Belt);
		}

		private void RefreshPlayerBackpack()
		{
			// The backpack equip is applied before CurrentPlayer is read; with no current player
			// the view keeps its previous backpack.
			this._player3DManager.OnBackpackEquip();
			IPlayer3d currentPlayer = this._player3DManager.CurrentPlayer;
			if (currentPlayer != null)
			{
				this._view.UpdatePlayerView(currentPlayer.Backpack);
				this._view.SetPlayer(currentPlayer.Backpack);
			}
		}

		/// <summary>
		/// Empty equipment slots are skipped; the second argument is true when the equipment and
		/// backpack storages have different uids.
		/// </summary>
		private void RefreshEquipment()
		{
			foreach (Item item in this._equipment.Objects)
			{
				Item equippedItem = item;
				if (equippedItem != null)
				{
					this._player3DManager.UpdateBody(equippedItem.Icon, this._equipment.Uid != this._backpack.Uid);
				}
			}
		}

		public class Transitions
		{
			public readonly OpenSignal<ChangeNamePopupManager> ChangeName;
		}
	}
}
