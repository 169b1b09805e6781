/*
 * A sliding window prefab that shows the food offer. Set writes the localized item name as the
 * header and the price as "count id" text. SetSlots creates one slot per item through the
 * injection container under the slots layout group. Listen and Unlisten attach or clear the buy
 * and close button handlers. The window manager calls Set, SetSlots and then Listen.
 */
using System;
using Acme.Localization.Controllers;
using Acme.Gui.Controllers;
using Acme.Market;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel;
using Survival.Controllers;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Button = UnityEngine.UI.Button;

namespace AdvancedShop.Offers.Food.Window
{
    public class FoodOfferWindowView : SlidingWindowPrefab
    {
        [SerializeField] private Text _header;
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private UISimpleButton _buyButton;
        [SerializeField] private AdvancedShopPriceWithDiscount _price;
        [SerializeField] private FoodOfferWindowSlot _slotPrefab;
        [SerializeField] private HorizontalLayoutGroup _slotsArea;
        [Inject] private LocalizationManager _localization;
        [Inject] private DiContainer _container;
        
        public void Set(Acme.Market.IAPItem iap)
        {
            // The localization key is "Thing.Name_" plus the item id, the same prefix used for
            // slot headers.
            this._header.text = this._localization.Get("Thing.Name_" + iap.itemId);
            // For example, a price with count 5 and id X becomes the text "5 X".
            this.SetPrice(iap.price.count + " " + iap.price.id);
        }

        public void SetSlots(ItemsForAdd items)
        {
            // Items and Quantity are read with the same index, so Quantity needs at least as many
            // entries as Items.
            for (var i = 0; i < items.Items.Count; i++)
            {
                // Creating the slot through the container lets its injections be filled. Slots are
                // only ever added here, so each SetSlots call adds more slots to the layout.
                var slot = this._container.InstantiatePrefabForComponent<FoodOfferWindowSlot>(this._slotPrefab, this._slotsArea.transform);
                slot.Set(this._localization.Get("Thing.Name_" + items.Items[i].Name), items.Items[i].Icon, items.Quantity[i]);
            }
        }

        public void SetPrice(string price)
        {
            this._price.Set(price);
        }

        public void Listen(Action onBuy, Action onClose)
        {
            this._buyButton.onUp = onBuy;
            this._closeButton.onUp = onClose;
        }

        public override void Unlisten()
        {
            // Clearing both handlers stops the buttons from calling back into the window manager.
            this._buyButton.onUp = null;
            this._closeButton.onUp = null;
        }
    }
}
