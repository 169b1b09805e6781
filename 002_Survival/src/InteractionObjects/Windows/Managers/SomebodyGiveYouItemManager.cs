/*
 * Offers the player a set of items, read from the interaction manager's "option" props, and moves
 * them into the backpack. Attach loads the item map, builds a Storage from it, places the view and
 * adds a UIContainerRectEntity on the parent that displays that storage, with Refresh as the
 * refresh callback. Listen and Unlisten add and remove the same three view handlers and must be
 * paired. Giving works item by item through AddItemGroup; what could not be given is rebuilt into
 * _items from the view's cells, and CloseWindow leaves either through OnBack or by switching to
 * Home.
 */
using System.Collections.Generic;
using System.Linq;
using AdvancedShop.Offers.Things.TryRemove;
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
	public class SomebodyGiveYouItemManager : IBackpack, IPanel
	{
		private readonly UIDropContainerPanel _view = null;
		private readonly LocalizationManager _localization = null;
		private readonly ScreenStateChange _stateChange = null;
		private readonly AddItemGroup _addItemGroup = null;
		private readonly OnBack _onBack = null;
		private readonly InteractionManager _interactionManager = null;
		
		private readonly Items _itemsDb = null;
		private readonly StackContainer _backpack = null;
		private readonly TryRemoveItems _removeItems = null;

		/// <summary>
		/// Item id mapped to count; Attach fills it, OnGiveAll clears it and may refill it with
		/// what is left.
		/// </summary>
		private Dictionary<string, int> _items;
		private Storage _storage;

		public string Uid => "somebody_give_you_items";

		public void Attach(Transform parent)
		{
			_items = _interactionManager.GetProps("option");
            _storage = CreateStorage(_items);
			// The panel stands in the window's place, where its container is laid out.
			_view.Attach(parent);
			
			// AddComponent runs on every Attach, so each call adds another container component to
			// the parent.
			var container = parent.gameObject.AddComponent<UIContainerRectEntity>();
			container.StaticSize = false;
			container.ContainerHeight = 60;
			container.Set(_storage, null);
			
			ContainerUtils.RefreshingContainer(0f, container, container.ItemPrefab != null).SetCallBack(Refresh);
		}
		
		private Storage CreateStorage(Dictionary<string, int> items)
        {
	        var storage = new Storage("storage", 6, new ByteRange(50, 56), new ByteRange(1, 4), new Transformer());
	        var backpackItems = _backpack.GetCount();
	        foreach (var item in items)
	        {
		        var thing = _itemsDb.GetOrNull(item.Key);
		        // Ids missing from the item database are logged and skipped, so the storage only
		        // holds known items.
		        if (thing == null)
		        {
			        Debug.LogError($"Not find item for key {item.Key}");
			        continue;
		        }
		        
		        storage.Create(thing, 0, item.Value);
	            // The last argument tells Put whether the backpack already holds an item with this
	            // id.
	            storage.Put(thing, item.Value, backpackItems.ContainsKey(thing.GetId()));
            }

            return storage;
        }
        
		private void Refresh()
		{
			// Once nothing is left to give, the screen switches to Home; the storage is rebuilt
			// either way.
			if (_items.Count == 0)
			{
				_stateChange.Invoke(ScreenState.Home);
			}

			_storage = CreateStorage(_items);
		}

		public void Detach()
		{

		}

		public void Listen()
		{
			_view.OnEnoughIngredients.AddListener(OnEnoughIngredients);
			_view.OnGiveAll.AddListener(OnGiveAll);
			_view.TakeAll.onClick.AddListener(OnTakeAll);

			// The panel's title is the localized text of the Home bar button, and Home is the
			// state passed to the view with it.
			var button = ScreenState.Home.GetBarButton();
            var key = button.Text.GetTextKey();
            
            _view.Set(_localization.GetText(key), ScreenState.Home);
		}

		public void Unlisten()
		{
			_view.OnEnoughIngredients.RemoveListener(OnEnoughIngredients);
			_view.OnGiveAll.RemoveListener(OnGiveAll);
			_view.TakeAll.onClick.RemoveListener(OnTakeAll);
		}

		private void OnTakeAll()
		{
			OnGiveAll();
		}

		private void OnEnoughIngredients()
		{
			bool availability = true;
			_view.TakeAll.enabled = availability;
		}
		
		private void OnGiveAll()
		{
			// Each item is given once; what was given is no longer offered.
			var response = _items.All(CheckItem);
            // All stops at the first item that fails: with {a:2, b:1, c:3}, if b cannot be added,
            // c is never dispatched.
            if (!response)
            {
                var container = Containers.Views.Components.UIContainer.GetOrNull(_view.Container);
                _items.Clear();
                
                // What still sits in the view's active, filled cells becomes the new _items, i.e.
                // what was not given.
                var cells = container.Cells;
                foreach (var item in cells)
                {
                    if (item.State != CellState.Active)
                        continue;
						
                    if (item.Thing == null)
                        continue;
						
                    _items.AddCell(item);
                }
                const string keyHeader = "dialog_title_take_less";
                const string keyContent = "dialog_content_take_less";
                string header = _localization.GetText(keyHeader);
                string content = _localization.GetText(keyContent);
                // The class name is passed to the dialog alongside the texts, and closing through
                // it calls CloseWithTake.
                _view.Dialog(header, content, CloseWithTake, this.GetType().Name);
            }
            else
            {
                // Every item went in, so nothing remains to offer and the window closes.
                _items.Clear();
                CloseWindow();
            }
		}
		
		private bool CheckItem(KeyValuePair<string, int> item)
        {
            // Each item is dispatched on its own; a non-empty result means at least part of it was
            // added.
            var backpack = _addItemGroup.Dispatch(new Dictionary<string, int> { { item.Key, item.Value } });
            // What went in is no longer offered: the panel's cells keep the rest.
            if (backpack.Count > 0)
                _storage.Find(backpack.Items[0].Uid)?.Remove(backpack.Quantity[0]);
            return backpack.Count > 0;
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
