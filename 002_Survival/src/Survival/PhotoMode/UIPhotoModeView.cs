/*
 * Holds the photo mode controls: action and home buttons, a look touchpad and a move stick. Listen
 * sets both buttons' actions and detaches the sticks from the controls found last time. It then
 * fetches the touchpad and stick again and connects both to the given camera joystick. Unlisten
 * only does the detaching; the button actions stay set.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Joys;
using Survival.PhotoMode.Camera.Controllers;
using Joystick = Survival.PhotoMode.Camera.Controllers.Joystick;
using Survival.Widgets.UI.Controll;
using UnityEngine;

namespace Survival.PhotoMode
{
	public class UIPhotoModeView : AbstractWindowPrefab
	{
		[SerializeField] private GameObject _move;
		[SerializeField] private GameObject _look;

		[SerializeField] private Widgets.UI.Button.UISimpleButton _action;
		[SerializeField] private Widgets.UI.Button.UISimpleButton _home;

		public UITouchpad LookTouchpad { get; private set; }
		public UIStick MoveTouchpad { get; private set; }

		public void Listen(Action onAction, Action onHome, Joystick joystick)
		{
			this._action.SetAction(onAction, ref this._interface);

			this._home.SetAction(onHome, ref this._interface);
			
			// Detaching first means a repeated Listen leaves no stick still pointing at an old
			// touchpad.
			this.UnlistenIJoypad(this.LookTouchpad?.gameObject);

			this.UnlistenIJoypad(this.MoveTouchpad?.gameObject);
				
			this.LookTouchpad = this._look.GetComponent<UITouchpad>();
				
			this.LookTouchpad.Joystick = joystick;

			this.MoveTouchpad = this._move.GetComponent<UIStick>();

			this.MoveTouchpad.Listen(joystick.Stick.gameObject);
		}

		public override void Unlisten()
		{
			this.UnlistenIJoypad(this.LookTouchpad?.gameObject);

			this.UnlistenIJoypad(this.MoveTouchpad?.gameObject);
		}
		
		private void UnlistenIJoypad(GameObject joystick)
		{
			if (joystick == null)
				return;
			
			// Objects without an IJoypad, or with no sticks, are left alone.
			var touchpads = joystick.GetComponent<IJoypad>() == null ? null : joystick.GetComponent<IJoypad>().Sticks;

			if (touchpads != null)
				foreach (var touchpad in touchpads)
					touchpad.Touchpad = null;
		}
	}
}
