/*
 * Shows up to three buy offers, each on a button with a pay action and a dublon action, plus a
 * close button; Listen reports which button was pressed by its position.
 */
using System;
using System.Collections.Generic;
using Acme.Localization;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using DefaultNamespace.Survival.GameOver.WatchBuy;

namespace ModernShop.LootBox
{
	public class LootboxBuyWindow : SlidingWindowPrefab
	{
		[SerializeField] private Text _header;
		[SerializeField] private UISimpleButton _close;
		[SerializeField] private WatchBuyButton[] _buttons;
		
		public void SetHeader(string header)
		{
			_header.text = header;
		}
		
		public void Listen(Action<int> onBuy, Action<int> onBuyForDublons, Action onClose)
		{
			for (var i = 0; i < _buttons.Length; i++)
			{
				// The index is copied on each pass so that each lambda keeps its own button
				// position rather than the loop variable's final value.
				var index = i;
				_buttons[i].Listen(() => onBuy(index), ()=> onBuyForDublons(index));
			}
			
			_close.Listen(()=>onClose());
		}
		
		public override void Unlisten()
		{
			foreach (var button in _buttons)
				button.Unlisten();
			
			_close.Unlisten();
		}

		public void SetBoxes(List<LootboxBuyData> lootBoxes)
		{
			// Button k is shown only when there is a k-th box, so two boxes show the first two
			// buttons and hide the third; the array must hold at least three buttons.
			var isCount = lootBoxes.Count > 0;
			
			_buttons[0].gameObject.SetActive(isCount);
			
			if (isCount)
			{
				_buttons[0].Set(lootBoxes[0]);
			}


			isCount = lootBoxes.Count > 1;
			
			_buttons[1].gameObject.SetActive(isCount);
			
			if (isCount)
			{
				_buttons[1].Set(lootBoxes[1]);
			}
			

			isCount = lootBoxes.Count > 2;
			
			_buttons[2].gameObject.SetActive(isCount);
			
			if (isCount)
			{
				_buttons[2].Set(lootBoxes[2]);
			}
		}
	}
}
