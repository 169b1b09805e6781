/*
 * Mail button view: it passes the button's clicks to the handler given to Listen, hands mail
 * counts to the red mark, and detaches the button in Unlisten after the base cleanup.
 */
using System;
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvancedShopMailPanel
{
	public class AdvancedShopMailButtonView : AbstractPanel
	{
		[SerializeField]
		private UISimpleButton _button;
		[SerializeField]
		private RedMarkView _redMark;

		public void Listen(Action onClick)
		{
			_button.Listen(onClick);
		}

		public override void Unlisten()
		{
			base.Unlisten();
			_button.Unlisten();
		}

		public void SetMailCount(int count)
		{
			_redMark.Set(count);
		}
	}
}
