/*
 * Speed-up popup with video, dublons, free and close buttons. The caller writes the cost,
 * description, video text and icon, picks visible buttons with ShowButtons, then wires handlers
 * through Listen. Unlisten releases all four buttons.
 */
using System;
using Acme.Extensions;
using Acme.Gui.Abstractions;
using Survival.Models;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
	public class SpeedUpPopup : AbstractWindowPrefab
	{
		[SerializeField]
		private UISimpleButton _dublonsButton;

		[SerializeField]
		private UISimpleButton _close;

		[SerializeField]
		private UISimpleButton _freeButton;

		[SerializeField]
		private Text _dudlonsCost;

		[SerializeField]
		private Image _dublon;

		[SerializeField]
		private Text _description;

		[SerializeField]
		[Header("VIDEO_BUTTON")]
		private UISimpleButton _videoButton;

		[SerializeField]
		private Text _videoSpeedUp;

		[SerializeField]
		[Header("ICON")]
		private Image _icon;

		public void SetDublonButton(int dublonsCost, string description)
		{
			// The cost is written as a plain integer, e.g. 25 becomes "25".
			_dudlonsCost.text = dublonsCost.ToString();
			_description.text = description;
		}

		public void SetVideoButton(string txt)
		{
			_videoSpeedUp.text = txt;
		}

		/// <summary>
		/// The three flags are independent, so any mix of offers, including none, can be shown;
		/// close stays untouched.
		/// </summary>
		public void ShowButtons(bool showVideo, bool showDublon, bool showFree)
		{
			_videoButton.gameObject.SetActive(showVideo);
			_dublonsButton.gameObject.SetActive(showDublon);
			_freeButton.gameObject.SetActive(showFree);
		}

		public void Listen(Action onVideo, Action onDublons, Action onFree, Action onClose)
		{
			// Hidden buttons still get their handler, so ShowButtons alone decides what can be
			// clicked.
			_videoButton.Listen(onVideo);
			_dublonsButton.Listen(onDublons);
			_freeButton.Listen(onFree);
			_close.Listen(onClose);
		}

		public override void Unlisten()
		{
			_videoButton.Unlisten();
			_dublonsButton.Unlisten();
			_freeButton.Unlisten();
			_close.Unlisten();
		}

		public void SetIcon(string icon)
		{
			// The icon is looked up by name through the shared sprite loader.
			_icon.sprite = ObjectExtensions.LoadSprite(icon);
		}
	}
}
