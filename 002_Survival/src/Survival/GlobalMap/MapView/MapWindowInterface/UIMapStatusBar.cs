/*
 * Holds the map screen's status bar widgets and relays their button presses to callbacks supplied
 * by the caller. ListenLocation and ListenBank attach actions to the location button and the two
 * bank buttons, and ListenBank also starts the shop's red marker. UnlistenBank and Unlisten detach
 * them again. The Set methods write display values into the bar's labels.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Localization.Signals;
using Il2CppDummyDll;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.GlobalMap.MapView.MapWindowInterface
{
	// Token: 0x020006FE RID: 1790
	public class UIMapStatusBar : AbstractPanel, IInterfaceWindow
	{
		public void Listen(Action onEnergy)
		{
		}

		public void ListenLocation(Action onLocalization)
		{
			this._locationButton.Listen(onLocalization);
		}

		public void ListenBank(Action onBank, Action onBankMoney)
		{
			Action bankMoneyAction = delegate()
			{
				onBankMoney();
			};
			Action bankAction = delegate()
			{
				if (onBank != null)
				{
					onBank();
				}
			};
			// _banks needs at least two entries: index 0 takes the onBank wrapper and index 1
			// takes the onBankMoney wrapper, and fewer entries throw IndexOutOfRangeException.
			this._banks[0].Listen(bankAction);
			this._banks[1].Listen(bankMoneyAction);
			DefaultNamespace.ModernShop.Other.RedMarkerShop redMarkedShop = this._redMarkedShop;
			// Unity's object bool test skips the marker when the field is unassigned or its object
			// has been destroyed.
			if (redMarkedShop)
			{
				redMarkedShop.Listen();
			}
		}

		public void ShowShopButton()
		{
		}

		public void UnlistenBank()
		{
			this._banks[0].Unlisten();
			this._banks[1].Unlisten();
			DefaultNamespace.ModernShop.Other.RedMarkerShop redMarkedShop = this._redMarkedShop;
			redMarkedShop.Unlisten();
		}

		public void Unlisten()
		{
			// Only the location and energy buttons are detached here; the bank buttons and the red
			// marker are released by UnlistenBank.
			this._locationButton.Unlisten();
			this._energyButton.Unlisten();
		}

		public void SetDublons(int count)
		{
			this._dublons.text = count.ToStringWithThousandSeparator();
		}

		private void LateUpdate()
		{
		}

		private void ShowShopRedMark(int marked)
		{
			// Any positive count shows every shop button, while zero or a negative count hides
			// them all; for example, 2 activates them and 0 deactivates them.
			bool isMarked = marked > 0;
			GameObject[] shopButtons = this._shopButtons;
			for (int i = 0; i < shopButtons.Length; i++)
			{
				shopButtons[i].SetActive(isMarked);
			}
		}

		public void SetEnergy(int value, int max)
		{
		}

		public void SetTimer(int value)
		{
		}

		public void SetLocationText(string text)
		{
			// The text is used as given; MapStatusPanelManager passes the stored map point's name
			// here.
			this._locationText.text = text;
		}

		// Token: 0x04001E2F RID: 7727
		[SerializeField]
		private UISimpleButton _energyButton;

		// Token: 0x04001E30 RID: 7728
		[SerializeField]
		private Text _energyTextValue;

		// Token: 0x04001E31 RID: 7729
		[SerializeField]
		private Slider _energySlider;

		// Token: 0x04001E32 RID: 7730
		[SerializeField]
		private UITimer _uiTimer;

		// Token: 0x04001E33 RID: 7731
		[SerializeField]
		private UISimpleButton[] _banks;

		// Token: 0x04001E34 RID: 7732
		[SerializeField]
		private GameObject[] _shopButtons;

		// Token: 0x04001E35 RID: 7733
		[SerializeField]
		private Text _dublons;

		// Token: 0x04001E36 RID: 7734
		[SerializeField]
		private DefaultNamespace.ModernShop.Other.RedMarkerShop _redMarkedShop;

		// Token: 0x04001E37 RID: 7735
		[SerializeField]
		private UISimpleButton _locationButton;

		// Token: 0x04001E38 RID: 7736
		[SerializeField]
		private Text _locationText;

		// Token: 0x04001E39 RID: 7737
		public DefaultNamespace.TimeOffers.TimeOfferIconPanelOnMap TimeOfferPanel;
	}
}
