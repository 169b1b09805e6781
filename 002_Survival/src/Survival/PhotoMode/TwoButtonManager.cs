/*
 * Drives the window shown after a capture. Open stores the sprite and callbacks carried by the
 * open signal's Data, so it must run before Listen, which hands them to the view and shows the
 * sprite.
 */
using System;
using Acme.Gui;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Survival.PhotoMode.View;
using UnityEngine;

namespace Survival.PhotoMode
{
	public class TwoButtonManager : AbstractWindowManager, IOpen<TwoButtonManager.Data>
	{
		public class Data
		{
			public Sprite Sprite;
			public Action OnShare;
			public Func<bool> OnSave;
		}

		private readonly OnBack _onBack;
		private readonly TwoButtonView _view;

		private Sprite _sprite;
		private Action _onShare;
		private Func<bool> _onSave;

		public override void Listen()
		{
			_view.Listen(this._onShare,this.OnSave,this.OnClose);

			_view.SetImage(this._sprite);
		}
		
		private void OnClose() => this._onBack.Invoke();
		
		/// <summary>
		/// A failed save swaps the picture for an error image from Resources; a successful one
		/// plays the hint.
		/// </summary>
		private void OnSave()
		{
			var result = this._onSave();
			
			if (result == false)
				this._view?.SetImage(Resources.Load<Sprite>("Textures/TwoButton/pic_bad"));
			else
				this._view?.ShowHint();
		}

		public void Open(Data value)
		{
			this._onShare = value.OnShare;
			this._onSave = value.OnSave;
			this._sprite = value.Sprite;
		}
	}
}
