/*
 * One row of the mail list. It shows an item icon loaded from the CraftedItems resources folder
 * and the item's text, and it reports take-button clicks with its own index. It can also play a
 * timed inventory-full notice.
 */
using System;
using DG.Tweening;
using Survival.Signals;
using Survival.Widgets.UI.Button;
using Things;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.AdvancedShopMailPanel
{
	public class AdvancedShopMailCell : MonoBehaviour
	{
		[SerializeField] 
		private UISimpleButton _takeButton;
		[SerializeField]
		private Image _itemIcon;
		[SerializeField]
		private Text _itemNameWithQuantity;
		[SerializeField]
		private Animator _inventoryFullAnimator;
		
		public void Listen(Action<int> onTake, int index)
		{
			_takeButton.Listen(onTake, index);
		}
		
		public void Set(string icon, string name, int quantity)
		{
			_itemIcon.sprite = Resources.Load<Sprite>($"CraftedItems/{icon}");
			_itemNameWithQuantity.text = name;
		}
		
		public void ShowInventoryFull()
		{
			_inventoryFullAnimator.gameObject.SetActive(true);
			// A zero-length cross-fade starts the Show state immediately instead of blending into
			// it.
			_inventoryFullAnimator.CrossFade("Show",0);
			// Hides the notice again after 2.6 seconds; SetLink ties the tween to this cell so it
			// is killed if the cell's object is destroyed.
			DOVirtual.DelayedCall(2.6f, OnEndShowInventoryFull).SetLink(gameObject);
		}

		private void OnEndShowInventoryFull()
		{
			_inventoryFullAnimator.gameObject.SetActive(false);
		}
	}
}
