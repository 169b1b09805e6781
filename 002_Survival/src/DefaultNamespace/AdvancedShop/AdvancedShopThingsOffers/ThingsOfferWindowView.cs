/*
 * Shows a things offer: header, description, icon, old and new price, and one item block chosen by
 * purchase type. Listen and Unlisten add and remove the buy and close handlers.
 */
using System;
using System.Collections.Generic;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel;
using Survival.Controllers;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DefaultNamespace.AdvancedShop.AdvancedShopThingsOffers
{
	public class ThingsOfferWindowView : global::Survival.Views.UIView.SlidingWindowPrefab
	{
		[SerializeField] private UISimpleButton _closeButton;
		[SerializeField] private UISimpleButton _buyButton;
		[SerializeField] private AdvancedShopPriceWithDiscount _priceWithDiscount;
		[SerializeField] private Image _icon;
		[SerializeField] private Text _header;
		[SerializeField] private Text _description;
		[SerializeField] private List<AbstractThingsOfferWindowBlock> _blocks;

		public void Listen(Action onBuy, Action onClose)
		{
			_buyButton.AddListenerHandler(() => onBuy());
			_closeButton.AddListenerHandler(() => onClose());
		}

		public void Set(string header, string descr, Sprite icon)
		{
			_header.text = header;
			_description.text = descr;

			// The old sprite and its texture are destroyed when a different sprite replaces them,
			// so each icon given to the view is treated as its own; passing the same sprite again
			// keeps it.
			var sprite = _icon.sprite;
			_icon.sprite = null;
			if (sprite != null && sprite != icon)
			{
				Object.Destroy(sprite.texture);
				Object.Destroy(sprite);
			}

			_icon.sprite = icon;
		}

		public void SetPrice(string newPrice, string oldPrice, int discount)
		{
			_priceWithDiscount.Set(newPrice, oldPrice, discount);
		}

		public override void Unlisten()
		{
			_buyButton.RemoveAllListeners();
			_closeButton.RemoveAllListeners();
		}

		public void SetBlock(Acme.Market.IAPsType purchaseType, ItemsForAdd itemsForAdd)
		{
			// The enum's integer value is used as the list index, so the blocks must be ordered
			// like IAPsType; only that block stays active.
			var index = (int)purchaseType;
			var block = _blocks[index];

			for (int i = 0; i < _blocks.Count; i++)
			{
				_blocks[i].gameObject.SetActive(i == index);
			}

			block.Set(itemsForAdd.Value);
		}
	}
}
