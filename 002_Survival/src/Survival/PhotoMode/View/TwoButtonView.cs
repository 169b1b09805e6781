/*
 * Window showing the captured picture with share, save and close buttons. Awake finds the Animator
 * on the child named hint, ShowHint replays it, and Unlisten clears only the close button.
 */
using System;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.PhotoMode.View
{
	public class TwoButtonView : SlidingWindowPrefab
	{
		[SerializeField] private UISimpleButton _share;
		[SerializeField] private UISimpleButton _save;
		[SerializeField] private UISimpleButton _close;
		
		[SerializeField] private Image _picture;

		private Animator _hint;

		private void Awake()
		{
			this._hint = this.gameObject.transform.Find("hint").GetComponent<Animator>();
		}

		public void Listen(Action onShare, Action onSave, Action onClose)
		{
			this._share.SetAction(onShare, ref this._interface);

			this._save.SetAction(onSave, ref this._interface);

			this._close.SetAction(onClose, ref this._interface);
		}
		
		public void SetImage(Sprite sprite)
		{
			this._picture.sprite = sprite;
		}

		public void ShowHint()
		{
			// Turning the hint off and back on restarts its animation, so each successful save
			// plays it from the start.
			if (this._hint != null)
				this._hint.gameObject.SetActive(false);

			if (this._hint != null)
				this._hint.gameObject.SetActive(true);
		}

		public override void Unlisten() => this._close?.Unlisten();
	}
}
