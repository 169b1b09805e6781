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
		}

		private void Close()
		{
		}

		public void Open(NoInternetManager.Data value)
		{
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
		}
	}
}
