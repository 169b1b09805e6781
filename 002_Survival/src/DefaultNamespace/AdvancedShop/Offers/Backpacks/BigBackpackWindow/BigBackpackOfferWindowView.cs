/*
 * A sliding window view for the big backpack offer: header, description, cost text, and close and
 * buy buttons whose handlers the manager supplies.
 */
using Survival;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.Offers.Backpacks.BigBackpackWindow
{
	public class BigBackpackOfferWindowView : SlidingWindowPrefab
	{
		[SerializeField] private RectTransform _headerGrid;
		[SerializeField] private Text _header;
		[SerializeField] private Text _description;
		[SerializeField] private UISimpleButton _closeButton;
		[SerializeField] private UISimpleButton _buyButton;
		[SerializeField] private Text _costText;

		public void Set(string header, string descr)
		{
			_header.text = header;
			_description.text = descr;
		}

		public void Listen(Action onClose, Action onBuy)
		{
			// Handlers are added with +=, so each Listen call should be matched by an Unlisten.
			// Otherwise a click runs a handler more than once.
			_closeButton.onClick += () => onClose();
			_buyButton.onClick += () => onBuy();
		}

		public override void Unlisten()
		{
			// Setting the handlers to null clears every handler, not only the ones added by the
			// last Listen.
			_closeButton.onClick = null;
			_buyButton.onClick = null;
		}

		public void SetCost(string cost)
		{
			_costText.text = cost;
		}
	}
}
