/*
 * Popup controller for buying a bigger backpack. An UpgradeBackpack signal picks the next slot
 * count and price from settings and shows the price. Paying goes out as an EnoughDublons signal
 * whose callback resizes the drag layout, extends the inventory and then fires OnBack to close.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Containers;
using Dublons.Signals;
using Survival.Drag;
using Survival.Signals;
using Survival.Views.UIPanels;
using Survival.Widgets;
using UnityEngine;
using Zenject;

namespace Survival.Windows.Panels
{
    public class BackpackInfoManager : AbstractWindowManager, IPopUp
    {
        private readonly UIBackpackInfoPanel _view;
        private readonly OnBack _onBack;

        private readonly ExtendableBackpackSettings _settings;
        private readonly IStorage _inventory;

        private readonly InventoryNext _inventoryNext;
        private readonly DublonSignals _dublonSignals;
        private readonly DragInventoryManagerExtendable _dragInventoryManagerExtendable;
        
        
        /// <summary>
        /// Both stay 0 until an UpgradeBackpack signal arrives, and they are read later by
        /// OnDublons and OnExtend.
        /// </summary>
        private int _nextSize;
        private int _nextCost;
        
        public override void Listen()
        {
            On<UpgradeBackpack>((e) =>
            {
                // Slots and costs are indexed by the same backpack number, so both arrays need an
                // entry for it; for example, number 2 reads slots[2] and costs[2].
                _nextSize = _settings.slots[e.BackpackNumber];
                _nextCost = _settings.costs[e.BackpackNumber];

                RefreshNext();
            });
        }

        public override void Show()
        {
            base.Show();
        }

        private void OnVideo()
        {
        }

        private void OnClose()
        {
            _onBack.Fire();
        }

        private void OnDublons()
        {
            // The dublon balance check happens in whatever handles EnoughDublons; the extension
            // runs only through the OnEnoughDublons callback passed here.
            Fire(new EnoughDublons(_nextCost, OnEnoughDublons));
        }

        private void OnExtend()
        {
            _dragInventoryManagerExtendable.onExtend(_nextSize);

            _inventoryNext.ExtendInventory();

            OnClose();
        }

        private void OnEnoughDublons()
        {
            OnExtend();
        }
        
        private void RefreshNext()
        {
            // A -1 in either settings array leaves the previously shown price on the label instead
            // of printing -1.
            if (_nextCost == -1 || _nextSize == -1)
            {
                return;
            }
            
            _view.priceText.text = _nextCost.ToString();
        }
    }
}
