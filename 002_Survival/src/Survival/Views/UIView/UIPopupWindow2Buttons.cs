/*
 * A sliding popup with close, cancel and ok buttons. Listen wires each button to its callback with
 * a sound and hides the window after the callback runs. Unlisten clears the buttons and the
 * animator listeners, then deactivates the popup.
 */
namespace Survival.Views.UIView
{
	using System;
	using Acme.Gui.Abstractions;
	using Survival.Game.Audio;
	using UnityEngine;

	public class UIPopupWindow2Buttons : SlidingWindowPrefab
	{
		[SerializeField]
		protected Survival.Widgets.UI.Button.UISimpleButton _close;

		[SerializeField]
		protected Survival.Widgets.UI.Button.UISimpleButton _cancel;

		[SerializeField]
		protected Survival.Widgets.UI.Button.UISimpleButton _ok;

		/// <summary>
		/// Virtual, so subclasses can change the wiring. Each callback may be null.
		/// </summary>
		public virtual void Listen(Action onClose, Action onCancel, Action onOk)
		{
			_close.Listen(CommonAudio.PlayClose, delegate
			{
				onClose?.Invoke();
				this.Hide();
			});
			_cancel.Listen(CommonAudio.PlayClick, delegate
			{
				onCancel?.Invoke();
				this.Hide();
			});
			_ok.Listen(CommonAudio.PlayClick, delegate
			{
				onOk?.Invoke();
				this.Hide();
			});
		}

		public override void Unlisten()
		{
			this._close.Unlisten();
			this._cancel.Unlisten();
			this._ok.Unlisten();
			this._animator.RemoveAllListeners();
			this.Deactivate();
		}
	}
}
