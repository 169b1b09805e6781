/*
 * Chest version of the inventory panel: on top of the base inventory callbacks it wires a "put all
 * in chest" button and a "get all from chest" button, and Unlisten clears both.
 */
using System;
using Acme.Gui.Abstractions;
using Things.Models;
using Containers;
using InteractableInterface.StandartView;
using Survival.Controllers;
using Survival.Signals;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Survival.Views.UIPanels
{
	
    public class UIChestPanelExtendable : UIInventoryPanelExtendable
    {
        [SerializeField] 
        private UISwitchButton _putAllInChest;
        [SerializeField] 
        private UISwitchButton _getAllFromChest;

        public void Listen(Action<int, IStorage> onInventory, Action<int, IStorage> onInventoryDrag, Action onBuy, Action onBuyVideo, UIDragItem dragItem, Action onPutAll, Action onGetAll)
        {
            // The base inventory wiring comes first; the two chest buttons then ignore the
            // argument the switch button passes and call the given actions.
            base.Listen(onInventory, onInventoryDrag, onBuy, onBuyVideo, dragItem);
            
            _getAllFromChest.Action = x => { onGetAll(); };
            _putAllInChest.Action = x => { onPutAll(); };
        }
		
        public override void Unlisten()
        {
            base.Unlisten();
            
            _getAllFromChest.Action = null;
            _putAllInChest.Action = null;
        }

        /// <summary>
        /// Each flag goes to the matching button's Hide: the first to the get-all button, the
        /// second to the put-all button.
        /// </summary>
        public void RefreshButtons(bool stateGetButton, bool statePutButton)
        {
            _getAllFromChest.Hide(stateGetButton);
            _putAllInChest.Hide(statePutButton);
        }
    }
}
