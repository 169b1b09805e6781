/*
 * Sliding popup showing a header, an attention line and a description, whose OK and close buttons
 * both run one callback.
 */
using System;
using DG.Tweening;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
    public partial class UIAlertAttentionPopup : SlidingWindowPrefab
    {
        [SerializeField]
        private Text _header;
        [SerializeField]
        private Text _attention;
		[SerializeField]
		private Text _description;
		[SerializeField]
		private UISimpleButton _okButton;
		[SerializeField]
		private UISimpleButton _closeButton;

		/// <summary>
		/// Both buttons get the same action, so the caller cannot tell which was pressed.
		/// </summary>
		public void Listen(Action onClose)
		{
			_okButton.Listen(onClose);
			_closeButton.Listen(onClose);
		}

		public override void Unlisten()
		{
			_okButton.Unlisten();
			_closeButton.Unlisten();
			// The buttons are released before the base window's own teardown runs.
			base.Unlisten();
		}

		public void Refresh(string header, string attention, string description)
		{
			_header.text = header;
			_attention.text = attention;
			_description.text = description;
		}
	}
}
