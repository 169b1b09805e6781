/*
 * Runs the mail window, which lists purchased items waiting to be taken. Listen loads the
 * purchases into _messages, has the view build one cell per message at the same index, applies the
 * current filter and wires the take, filter and close handlers. Taking a message tries, in order,
 * a super box, a loot box, the loot-box buyer, and finally adding the message's materials as an
 * item group. The super-box path, a true buyer result and a non-empty item-group result all finish
 * through OnTakeSuccessful. Filtering only toggles cell visibility.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using DefaultNamespace.AdvancedShop.AdvancedShopMailPanel.Filters;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using DefaultNamespace.ModernShop.Mail;
using Survival.Controllers;
using Survival.Signals;
using System.Collections.Generic;
using System.Linq;
using Things.Models;
using UnityEngine;
using Things.Enums;
using DefaultNamespace.Helpers;
using Survival;
using Survival.Common;
using Zenject;

namespace DefaultNamespace.AdvancedShop.AdvancedShopMailPanel
{
	public class AdvancedShopMailPanelManager : AbstractWindowManager, IPopUp
	{
		private readonly AdvancedShopMailPanelView _view;
		private readonly MailManager _mailManager;
		private readonly LocalizationManager _localization;
		private readonly Things.Models.Items _items;
		private readonly WindowsController _windows;
		private readonly AdvancedShopHelper _shopHelper;
		private readonly AddItemGroup _addItemGroup;
		private readonly AdvancedShopLootBoxesBuyer _lootBoxesBuyer;
		private readonly OnBack _onBack;

		/// <summary>
		/// Purchases in the order the view built its cells, so a message's list index is its cell's
		/// index and the value take callbacks carry.
		/// </summary>
		private List<MailMessage> _messages;
		/// <summary>
		/// Holds the enum's default value until OnFilter stores a choice; ApplyCurrentFilter reads
		/// it on listen and on each filter change.
		/// </summary>
		private AdvancedShopFilterName _currentFilter;
		
		/// <summary>
		/// Cells must be created before the view's Listen, because it binds the take handler only
		/// to cells already in its list; the empty-mail field is chosen by whether any purchases
		/// came back.
		/// </summary>
		public override void Listen()
		{
			var messages = _mailManager.GetPurchases();
			_messages = messages;
			CreateCells();
			SetNames(messages);
			_view.Listen(OnTake, OnFilter, OnClose);
			_view.ShowEmptyMail(messages.Count == 0);
		}

		private void CreateCells()
		{
			_view.CreateCells(_messages);
			ApplyCurrentFilter();
		}

		private void SetNames(List<MailMessage> messages)
		{
		}
		
		/// <summary>
		/// Each step runs only when the steps before it returned false. The buyer's callback
		/// finishes the take only when its result is true. The item-group step is the last
		/// fallback.
		/// </summary>
		private void OnTake(int index)
		{
			var message = _messages[index];
			var isTakeSuccessful = TakeSuperBox(message, index);
			if (!isTakeSuccessful)
			{
				isTakeSuccessful = TakeLootBoxBox(message, index);
			}
			if (!isTakeSuccessful)
			{
				isTakeSuccessful = _lootBoxesBuyer.TakeLootBox(message, index, false, res =>
				{
					if (res)
					{
						OnTakeSuccessful(index);
					}
				});
			}

			if (!isTakeSuccessful ) 
			{
				// An empty AddedItems list means nothing was added, so the cell plays the
				// inventory-full notice and the message stays in mail.
				_addItemGroup.Process(message.Materials.GetMaterials().Items)
					.DoOnReceive(obj =>
					{
						if (obj.AddedItems.Count == 0)
						{
							_view.ShowInventoryFull(index);
						}
						else
						{
							OnTakeSuccessful(index);
						}
					});
			}
		}

		/// <summary>
		/// Only messages carrying a super box take this path. The message is registered with the
		/// shop helper, the box's prefab is opened as a pack, and the message is deleted from mail;
		/// OnTakeSuccessful then flags it and hides its cell.
		/// </summary>
		private bool TakeSuperBox(MailMessage message, int index)
		{
			var superBox = message.GetSuperBox();
			var isSuperBoxNull = superBox == null;
			if(isSuperBoxNull) return false;
			
			var superBoxPrefab = superBox.Prefab;
			_shopHelper.RegisterSuperCaseMessage(message);
			_shopHelper.OpenPackOfItems(superBoxPrefab);
			_mailManager.Delete(message);
			OnTakeSuccessful(index);
			return !isSuperBoxNull;
		}

		/// <summary>
		/// Picks the first ILootBox among the message's material items, registers the message and
		/// opens that box as a pack; finding one returns true, which stops OnTake's later steps.
		/// </summary>
		private bool TakeLootBoxBox(MailMessage message, int index)
		{
			var lootBox = message.Materials.Items.OfType<ILootBox>().FirstOrDefault();
			var isLootBoxNull = lootBox == null;
			if(isLootBoxNull) return false;
			
			_shopHelper.RegisterSuperCaseMessage(message);
			_shopHelper.OpenPackOfItems(lootBox);
			return !isLootBoxNull;
		}

		private void TakeOrdinaryItem(MailMessage message, int index)
		{
			var reward = new RewardCollector();
			foreach (var materials in message.Materials.GetMaterials().Items)
			{
				reward.Add(RewardConverter.FromItem(materials));
			}

			var isEmpty = reward.IsEmpty;
			if (!isEmpty)
			{
				_windows.Show(WindowsUids.NewPopUpReward)
					.AsType<RewardCollectorWindowPresenter>()
					.Init(reward, false);
			}
		}

		/// <summary>
		/// Sets the IsDeleted flag that ApplyCurrentFilter checks, removes the message from mail,
		/// then hides the cell at the same index.
		/// </summary>
		private void OnTakeSuccessful(int index)
		{
			_messages[index].IsDeleted = true;
			_mailManager.Delete(_messages[index]);
			_view.ShowCell(index, false);
		}

		private void OnClose()
		{
			_onBack.Invoke(_view.gameObject);
		}

		/// <summary>
		/// Stores the chosen filter and reapplies it to every existing cell; no cells are created
		/// or rebuilt.
		/// </summary>
		private void OnFilter(AdvancedShopFilterName name)
		{
			_currentFilter = name;
			ApplyCurrentFilter();
		}
		
		/// <summary>
		/// Cells and _messages share indexes, so every cell is shown or hidden by its message's
		/// place in the list; a taken message's cell stays hidden.
		/// </summary>
		private void ApplyCurrentFilter()
		{
			var messages = _messages;
			var index = 0;
			foreach (var message in messages)
			{
				var isMessageInFilter = !message.IsDeleted && IsMessageInFilter(_currentFilter, message);
				_view.ShowCell(index, isMessageInFilter);
				index++;
			}
		}
		
		/// <summary>
		/// All accepts every message. For filter values numbered at or above Decoration, only Packs
		/// matches, and it matches any message, so the other values in that range match nothing.
		/// Values below Decoration are mapped by AdvancedShopFilterHelper to a message filter value
		/// and compared with PocketType.
		/// </summary>
		private bool IsMessageInFilter(AdvancedShopFilterName filterName, MailMessage message)
		{
			var isAll = filterName == AdvancedShopFilterName.All;
			if (isAll) return true;
			
			var filterNameInt = (int)filterName;
			var isBeginningOfPacks = filterNameInt < (int)AdvancedShopFilterName.Decoration;
			if (!isBeginningOfPacks)
			{
				var result = filterName == AdvancedShopFilterName.Packs;
				return result;
			}
			var filterToMessageValueResult = AdvancedShopFilterHelper.GetMessageFilterByFilterName(filterName);
			var isSameFilter = message.PocketType == (int)filterToMessageValueResult;
			return isSameFilter;
		}
	}
	
}
