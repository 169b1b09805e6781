/*
 * Runs a trade panel: the interaction manager's "required" props list what the player must hold
 * and its "offers" props list what they get. Attach builds one storage for each list and shows the
 * required one; Listen then calls Refresh. When every requirement is held, or the interface tree
 * is in Home, Refresh rebuilds the offer storage, raises one GiveItem signal per required item and
 * arms the view's take-all button. OnTakeAll checks the backpack again and, only if every
 * requirement holds, dispatches the offer through AddItemGroup and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AdvancedShop.Offers.Things.TryRemove;
using InteractableInterface.Signals;
using InteractionObjects.Windows.View;
using Containers.Controllers;
using Containers.Models;
using Acme.Gui.Interfaces;
using Survival.Views.UIPanels;
using Acme.Localization.Controllers;
using Survival;
using Survival.Signals;
using Survival.Windows;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Acme.Gui.Signals;
using Containers;

namespace InteractionObjects.Windows.Managers
{
	public class UnknownContainerManager : IBackpack, IPanel
	{
		private readonly UIUnknownContainer _view = null;
		private readonly LocalizationManager _localization = null;
		private readonly ScreenStateChange _stateChange = null;
		private readonly AddItemGroup _addItemGroup = null;
		private readonly OnBack _onBack = null;
		private readonly InteractionManager _interactionManager = null;
		
		private readonly Items _itemsDb = null;
		private readonly StackContainer _backpack = null;
		private readonly UpdateInterfaceTree _interfaceTree = null;
		private readonly TryRemoveItems _removeItems = null;
		
		/// <summary>
		/// Item id mapped to needed count; _offer maps item id to the count given in return.
		/// </summary>
		private Dictionary<string, int> _require;
		private Dictionary<string, int> _offer;
		private Storage _requireStorage;
		private Storage _offerStorage;

		public string Uid => "require";

		public void Attach(Transform parent)
		{
			_require = _interactionManager.GetProps("required");
			_offer = _interactionManager.GetProps("offers");
			
            _requireStorage = CreateStorage(_require);
            _offerStorage = CreateStorage(_offer);
            
            _view.Set(_requireStorage);
		}
		
		private Storage CreateStorage(Dictionary<string, int> items)
		{
			// The view's instance id goes into the storage name, so storages built for different
			// views get different names.
			var id = _view.transform.GetInstanceID();
			var name = $"{nameof(UnknownContainerManager)} - {id}";
			var storage = new Storage(name, 5, new ByteRange(50, 56), new ByteRange(1, 4), new Transformer());

			var backpackItems = _backpack.GetCount();
			foreach (var data in items)
			{
				var thing = _itemsDb.GetOrNull(data.Key);

				// The cell is created before the null check, so an unknown id still gets a cell
				// but nothing is put into it.
				var cell = storage.Create(thing, 0, data.Value);
				if (thing == null)
				{
					continue;
				}

				storage.Put(thing, data.Value, backpackItems.ContainsKey(thing.GetId()));
			}

			return storage;
		}
        
		private void Refresh()
		{
			if (_require.Count == 0)
			{
				_stateChange.Invoke(ScreenState.Home);
			}

			var thing = ItemSlots.GetFromId(101);

			var cells = new List<Cell>();
			foreach (var item in _require)
			{
				var backpack = _interfaceTree.GetStorage();
				if (backpack != null)
				{
					var entities = backpack.GetFilteredPinnedBy(thing);
					{
						cells.AddRange(entities);
					}
				}
			}

			// CheckItem is evaluated before the state check and stops at the first requirement not
			// met.
			var result = _require.All(CheckItem);
			if (result || _interfaceTree.GetState() == ScreenState.Home)
			{
				_offerStorage = CreateStorage(_offer);
				
				// Each GiveItem signal is named by its position, starting at "1", then "2" and so
				// on.
				var count = 1;
				foreach (var item in _require)
				{
					// cell stays null when no collected cell's thing has a uid equal to the
					// required key.
					var cell = cells.Find(e => e.Thing.GetObject().Uid.Value.Equals(item.Key));
					var itemsModel = _itemsDb.GetOrNull(item.Key);
					var model = new ScrollGridItemModel(item.Value, cell, itemsModel, new Color(0.3372f, 0.4549f, 0.8196f, 1f));
					
					Survival.Signals.Communication.GiveItem.Listen(count.ToString(), model, false, null, () =>
					{
						
					});
					count++;
				}
				
				// OnTakeAll and the view's Destroy are both handed to ContainerUtils.Invoke, and
				// the result becomes the take-all command.
				var onTakeAll = ContainerUtils.Invoke(OnTakeAll, _view.Destroy);
				_view.RefreshRequired(0, null, "", new Color(0.3372f, 0.4549f, 0.8196f, 1f));
				// Header and description are passed as keys; the button text falls back to the
				// view's default.
				_view.Listen("take_title", "take_item_description", onTakeAll);
			}
		}

		public void Detach()
		{

		}

		public void Listen()
		{
			Refresh();
		}

		public void Unlisten()
		{
		}

		private void OnTakeAll()
		{
			var response = _require.All(CheckItem);
			if (response)
			{
				_addItemGroup.Dispatch(_offer);
				CloseWindow();
			}
		}

		private void OnEnoughIngredients()
		{
		}
		
		/// <summary>
		/// Reports whether the backpack holds the required count of the item.
		/// </summary>
		private bool CheckItem(KeyValuePair<string, int> item)
        {
            var thing = _itemsDb.GetOrNull(item.Key);
            // An id missing from the database or from the backpack fails; with 3 required and 2
            // held, 2 >= 3 is false.
            return thing != null && _backpack.GetCount().TryGetValue(thing.GetId(), out var count) && count >= item.Value;
        }

		private void CloseWithTake()
		{
			CloseWindow();
		}

		/// <summary>
		/// If OnBack has not been executed the screen goes to Home; otherwise OnBack is dispatched.
		/// </summary>
		private void CloseWindow()
		{
			if (!_onBack.IsExecuted)
			{
				_stateChange.Invoke(ScreenState.Home);
			}
			else
			{
				_onBack.Dispatch();
			}
		}
	}
}
