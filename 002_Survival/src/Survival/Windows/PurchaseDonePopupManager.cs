/*
 * Shows the confirmation popup after a purchase. Open takes a Goods value, keeps either its store
 * item or a shop thing, and calls Show. Show resets fade and scale, fills the description and
 * price, and rebuilds the reward tile from a prefab. Listen removes its own handler before adding
 * it, so repeated calls leave a single close handler. Closing hides the popup and then runs back
 * navigation.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Acme.Market;
using DefaultNamespace.ModernShop;
using DG.Tweening;
using LoadLevelManager.Signals;
using Setting.Models;
using Survival.Views.UIView;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Windows
{
	public class PurchaseDonePopupManager : AbstractWindowManager, IOpen<Goods>, IPopUp
	{
		private readonly PurchaseDonePopup _view;
		private readonly OnBack _onBack;
		private readonly IAPsDataBase _db;
		private readonly Things.Models.Items _itemsDb;

		private IAPItem _iapItem;
		private ModernShopView.Thing _normalItem;
		private readonly LocalizationManager _localization;

		/// <summary>
		/// The IsAlive guard skips removal once the view is gone.
		/// </summary>
		public override void Unlisten()
		{
			if (_view.IsAlive)
			{
				_view.Close.onClick.RemoveListener(OnClose);
			}
		}

		public override void Listen()
		{
			Unlisten();
			_view.Close.onClick.AddListener(OnClose);
		}

		public override void Show()
		{
			// Completing running tweens first stops an earlier animation from overwriting the
			// alpha 0 and 0.9 scale set here.
			_view.MainCanvasGroup.DOComplete();
			_view.MainCanvasGroup.alpha = 0;
			_view.MainCanvasGroup.transform.localScale = Vector3.one * 0.9f;
			
			var text = _localization.GetString(_iapItem.ViewInfo.Description);
			_view.Descriptions.text = text;
			
			// Old tiles are destroyed immediately rather than at frame end, before the new tile is
			// instantiated.
			foreach (Transform tr in _view.ItemsContainer.transform)
			{
				Object.DestroyImmediate(tr.gameObject);
			}

			var result = Object.Instantiate(_view.RewardItemPrefabBox, _view.ItemsContainer.transform);
			result.Find("Icon").GetComponent<Image>().sprite = ImageLoader.Instance.GetImage(_iapItem.ViewInfo.ImagePath);
			// Only the first reward is shown. For an item reward, a quantity below 2 or a
			// TitanSpray hides the count and swaps in the item's own view image. So quantity 1
			// shows the item icon alone, while quantity 5 keeps the store image and the text 5.
			if (_iapItem.Rewards[0] is ItemReward item)
			{
				var itemsdbItem = _itemsDb.Get(item.ItemName);
				var quontity = result.Find("Quontity").GetComponent<Text>();
				quontity.gameObject.SetActive(true);
				quontity.text = item.Quantity.ToString();
				if (item.Quantity < 2 || itemsdbItem is TitanSpray )
				{
					quontity.gameObject.SetActive(false);
					result.Find("Icon").GetComponent<Image>().sprite = ImageLoader.Instance.GetImage(itemsdbItem.View);
				}
			}

			
			result.Find("Result").gameObject.SetActive(false);
			
			_view.Description.text = text;
			_view.Price.text = _iapItem.ViewInfo.Price;
		
			base.Show();
			
			
		}

		public void Open(Goods item)
		{
			_view.CanvasGroup.blocksRaycasts = true;

			_view.MainCanvasGroup.gameObject.SetActive(true);
			
			// A store item clears the shop thing, and the reverse. If neither matches, both fields
			// stay as they were.
			if (item.Item is IAPItem iapItem)
			{
				_normalItem = null;
				_iapItem = iapItem;
			}
			else if ((object)item is ModernShopView.Thing thing)
			{
				_iapItem = null;
				_normalItem = thing;
			}
			
			Show();
		}

		private void OnClose()
		{
			Hide(_onBack.Execute);
		}
		
	}
}
