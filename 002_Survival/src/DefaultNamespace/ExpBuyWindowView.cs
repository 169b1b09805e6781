/*
 * Sliding window that offers experience for purchase. Listen connects the close and buy buttons to
 * callbacks and Unlisten removes them. The three setters fill the texts with localized format
 * strings that take a price, an amount of experience and a level.
 */
using System;
using Survival.Views.UIView;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Acme.Localization.Controllers;
using Survival.Widgets.UI.Button;

namespace DefaultNamespace
{
	public class ExpBuyWindowView : SlidingWindowPrefab
	{
		[SerializeField] private UISimpleButton _closeButton;
		[SerializeField] private UISimpleButton _buyButton;
		[SerializeField] private Text _cost;
		[SerializeField] private Text _description;
		[SerializeField] private Text _plusExpText;
		
		[Inject] private LocalizationManager _localization;

		public void Listen(Action onClose, Action onBuy)
		{
			// Handlers are added with +=, so calling Listen twice without Unlisten makes each tap
			// run its callback twice.
			_closeButton.onClick += () => onClose();
			_buyButton.onClick += () => onBuy();
		}

		public override void Unlisten()
		{
			// Setting the fields to null drops every handler, including any added outside Listen.
			_closeButton.onClick = null;
			_buyButton.onClick = null;
			base.Unlisten();
		}

		public void SetExp(int needExp)
		{
			_description.text = _localization.Format("Expirience2", needExp);
		}
		
		public void SetNeedLevel(int needLevel)
		{
			_plusExpText.text = _localization.Format("Expirience4", needLevel);
		}
		
		public void SetPrice(string price)
		{
			_cost.text = _localization.Format("Expirience", price);
		}
	}
}
