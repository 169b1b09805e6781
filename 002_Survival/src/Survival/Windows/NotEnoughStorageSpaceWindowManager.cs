/*
 * One-button popup that tells the player how much storage space is needed. Open keeps the Data and
 * sets the localized description from NeedSpace. Both of the view's callbacks hide the popup and
 * then run the caller's OnClose.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Localization.Controllers;
using Survival.Views.UIView;

namespace Survival.Windows
{
	public class NotEnoughStorageSpaceWindowManager : AbstractWindowManager, IOpen<
		NotEnoughStorageSpaceWindowManager.Data>
	{
		private readonly UIPopupWindow1Button _view;
		private readonly LocalizationManager _localizationManager;
		private NotEnoughStorageSpaceWindowManager.Data _data;

		public override void Listen()
		{
			// Both view callbacks go to OnClose, so either way of dismissing the popup ends the
			// same way.
			_view.Listen(OnClose, OnClose);
		}

		/// <summary>
		/// The text (key "NotEnoughStorageSpace") takes the megabytes needed.
		/// </summary>
		public void Open(NotEnoughStorageSpaceWindowManager.Data value)
		{
			_data = value;
			_view.SetDescription(_localizationManager.Format("NotEnoughStorageSpace", value.NeedSpace));
		}

		private void OnClose()
		{
			Hide();
			// Does nothing if Open was never called or no OnClose was set.
			_data?.OnClose?.Invoke();
		}

		public class Data
		{
			public string Uid;
			public int NeedSpace;
			public Action OnClose;

			public Data()
			{
			}

			public Data(int needSpace)
			{
				NeedSpace = needSpace;
			}
		}

		public class Factory : Zenject.PlaceholderFactory<NotEnoughStorageSpaceWindowManager>
		{
		}
	}
}
