/*
 * A sliding popup for a purchase. SetIcon shows one icon with its quantity and picks the matching
 * explanatory text. Listen wires only the close button, which runs its callback and then hides the
 * popup.
 */
namespace Survival.Views.UIView
{
	using System;
	using Acme.Gui.Abstractions;
	using Survival.Game.Audio;
	using Survival.Widgets.UI.Button;
	using UnityEngine;
	using UnityEngine.UI;

	public class UIPurchasePopup : SlidingWindowPrefab
	{
		[SerializeField]
		private Image _bigIcon;

		[SerializeField]
		private Image _smallIcon;

		[SerializeField]
		private Text _quantityText;

		[SerializeField]
		private UISimpleButton _okButton;

		[SerializeField]
		private UISimpleButton _closeButton;

		[SerializeField]
		private GameObject _textAboutMoney;

		[SerializeField]
		private GameObject _textAboutItems;

		[SerializeField]
		private GameObject _textAboutSuperboxItem;

		public void Listen(Action onClose)
		{
			_closeButton.Listen(CommonAudio.PlayClose, delegate
			{
				onClose?.Invoke();
				this.Hide();
			});
		}

		public override void Unlisten()
		{
			_closeButton.Unlisten();
		}

		/// <summary>
		/// The sprite is loaded by name from Resources under CraftedItems; if none is found, the
		/// image gets no sprite. Money shows the money text and superbox shows the superbox text.
		/// The items text shows only when neither flag is set, and each SetActive call runs only
		/// when the state changes.
		/// </summary>
		public void SetIcon(string icon, int quantity, bool isBig, bool isMoney, bool isSuperbox)
		{
			// The big or the small icon shows the thing, a money icon turned 90 degrees, with its
			// quantity after an "x".
			var image = isBig ? this._bigIcon : this._smallIcon;
			this._bigIcon.gameObject.SetActive(isBig);
			this._smallIcon.gameObject.SetActive(!isBig);
			image.sprite = Resources.Load<Sprite>($"CraftedItems/{icon}");
			image.transform.rotation = isMoney ? Quaternion.Euler(0f, 0f, 90f) : Quaternion.identity;
			this._quantityText.text = $"x{quantity}";
			if (this._textAboutSuperboxItem.activeSelf != isSuperbox)
			{
				this._textAboutSuperboxItem.SetActive(isSuperbox);
			}
			if (this._textAboutMoney.activeSelf != isMoney)
			{
				this._textAboutMoney.SetActive(isMoney);
			}
			if (this._textAboutItems.activeSelf != (!isMoney && !isSuperbox))
			{
				this._textAboutItems.SetActive(!isMoney && !isSuperbox);
			}
		}
	}
}
