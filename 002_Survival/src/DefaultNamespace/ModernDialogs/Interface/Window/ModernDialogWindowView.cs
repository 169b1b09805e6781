/*
 * Unity view for one dialog phrase: sets portrait, speaker name and text, and shows either a Next
 * or a Close button, both firing the same callback.
 */
using System;
using Acme.Gui.Abstractions;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using DefaultNamespace.ModernQuestsSystem.Data;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.ModernDialogs.Interface.Window
{
	public class ModernDialogWindowView : SlidingWindowPrefab
	{
		[SerializeField]
		private Image _picture;
		[SerializeField]
		private Text _nameText;
		[SerializeField]
		private Text _mainText;
		[SerializeField] 
		private UISimpleButton _nextButton;
		[SerializeField]
		private UISimpleButton _closeButton;

		/// <summary>
		/// Unlisten strips every button listener, so Listen has to run again before the buttons
		/// respond.
		/// </summary>
		public void Listen(Action onNext)
		{
			_nextButton.jButtonEvent.AddListener(onNext);
			_closeButton.jButtonEvent.AddListener(onNext);
		}
		
		public void ShowLast(bool isLast)
		{
			// Exactly one button shows.
			_nextButton.gameObject.SetActive(!isLast);
			_closeButton.gameObject.SetActive(isLast);
		}

		public override void Unlisten()
		{
			_nextButton.jButtonEvent.RemoveAllListeners();
			_closeButton.jButtonEvent.RemoveAllListeners();
			base.Unlisten();
		}

		public void SetName(string txt)
		{
			_nameText.text = txt;
		}

		public void SetDescription(string txt)
		{
			_mainText.text = txt;
		}
		
		public void SetPicture(string icon)
		{
			// A null icon or null load result clears the portrait; otherwise the whole texture
			// becomes a sprite pivoted at its centre.
			var texture = icon == null ? null : DownloadLoadImageLogic.Load(icon, false);
			_picture.sprite = texture == null ? null : Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
		}
	}
}
