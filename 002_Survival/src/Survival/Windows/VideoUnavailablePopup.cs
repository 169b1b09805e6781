/*
 * Offers a random prize drawn from the drop container data's current Item. Listen picks the prize
 * and binds the view's take and close callbacks. Take adds the prize's item and quantity through
 * an AddItemGroup signal and then closes with OnBack; close only dispatches OnBack.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization;
using Acme.Localization.Controllers;
using DropContainers.Resource;
using Survival.Signals;
using Survival.Views.UIView;
using UnityEngine;

namespace Survival.Windows
{
    public class VideoUnavailablePopup : AbstractWindowManager, IPopUp
    {
        private readonly UIVideoUnavailablePopup _view;
        private readonly OnBack _onBack;
        private readonly DropContainersData _dropContainersData;
        private readonly Things.Models.Items _items;
        private readonly AddItemGroup _addItem;

        private DropContainersData.ItemWithQuantity _item;
        
        public override void Listen ()
        {
            FindAndFillPrize();
            _view.Listen(OnTake, OnClose);
        }

        private void FindAndFillPrize()
        {
            // A new prize is drawn on every Listen, so reopening the popup can change what Take
            // adds.
            _item = _dropContainersData.GetRandomPrizeFromContainer(_dropContainersData.Item);
        }

        private void OnTake()
        {
            Debug.Log($"Adding {_item.Item}");
            _addItem.Sender().AddItem(_item.Item, _item.Quantity).Send();
            _onBack.Dispatch();
        }
        public override void Unlisten () 
            => _view.Unlisten();

        private void OnClose()
        {
            _onBack.Dispatch();
        }
    }
}
