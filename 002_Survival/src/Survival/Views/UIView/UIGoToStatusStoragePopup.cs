/*
 * Sliding popup with a header, a description and a caption on its OK button, whose OK and close
 * buttons take separate actions. The buttons and the description are also exposed, so callers can
 * subscribe or change the text directly.
 */
using System;

using DG.Tweening;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.UIView
{
    public class UIGoToStatusStoragePopup : SlidingWindowPrefab
    {
		[SerializeField]
		private Text _header;
		[SerializeField]
		private Text _description;
		[SerializeField]
		private UISimpleButton _okButton;
		[SerializeField]
		private UISimpleButton _closeButton;
		[SerializeField]
		private Text _buttonText;

		public void Listen(Action onOk, Action onClose)
		{
			_okButton.Listen(onOk);
			_closeButton.Listen(onClose);
		}

		public override void Unlisten()
		{
			_okButton.Unlisten();
			_closeButton.Unlisten();
			// The buttons are released before the base window's teardown runs.
			base.Unlisten();
        }

		/// <summary>
		/// The third argument is the OK button's caption, not a title.
		/// </summary>
		public void Refresh(string header, string description, string button)
		{
			_header.text = header;
			_description.text = description;
			_buttonText.text = button;
		}

		public UISimpleButton OkButton => _okButton;

		public UISimpleButton CloseButton => _closeButton;

		/// <summary>
		/// This is the same Text that Refresh writes, so a later Refresh overwrites direct changes.
		/// </summary>
		public Text Description => _description;
	}
}
