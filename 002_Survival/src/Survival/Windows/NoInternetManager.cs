using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Survival.Views.UIView;

namespace Survival.Windows
{
	/// <summary>
	/// Popup shown when there is no connection, opened with a Data payload.
	/// </summary>
	public class NoInternetManager : AbstractWindowManager, IPopUp, IOpen<NoInternetManager.Data>
	{
		private readonly NoInternetView _view;
		private readonly OnBack _onBack;
		private NoInternetManager.Data _data;

		public override void Listen()
		{
			_view.Listen(Close, Close);
		}

		/// <summary>
		/// Closing the popup hands on to the opener's callback (a retry).
		/// </summary>
		private void Close()
		{
			Hide();
			_data?.OnClose?.Invoke();
		}

		public void Open(NoInternetManager.Data value)
		{
			_data = value;
			_view.SelectDescription(value.TextIndex);
		}

		public class Data
		{
			/// <summary>
			/// Callback supplied by the opener.
			/// </summary>
			public Action OnClose;
			/// <summary>
			/// Index choosing which message text the popup shows.
			/// </summary>
			public int TextIndex;

			public Data()
			{
			}

			/// <summary>
			/// The second text when secondText is set, else the first.
			/// </summary>
			public Data(Action onClose, bool secondText)
			{
				OnClose = onClose;
				TextIndex = secondText ? 1 : 0;
			}
		}

		public class Factory : Zenject.PlaceholderFactory<NoInternetManager>
		{
		}
	}
}
