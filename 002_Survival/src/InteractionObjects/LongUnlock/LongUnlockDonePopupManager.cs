/*
 * Shows a popup once a long unlock finishes: Open stores the header, description and dublon
 * amount, Listen pushes them into the window and hooks the close buttons and back action, and
 * OnClose unhooks the back action before closing.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using UnityEngine;
using Zenject;

namespace InteractionObjects.LongUnlock
{
	public class LongUnlockDonePopupManager : AbstractWindowManager, IOpen<LongUnlockDonePopupManager.LongUnlockDoneData>, IPopUp
	{
		private readonly LongUnlockDonePopupWindow _view;
		private readonly OnBack _onBack;
		private LongUnlockDonePopupManager.LongUnlockDoneData _data;

		public override void Listen()
		{
			// Reads _data, so Open must run before Listen; with no data stored this throws.
			_view.Set(_data.Header, _data.Description, _data.AmountDublon);
			_view.Listen(OnClose);
			_onBack.Add(OnClose);
		}

		private void OnClose()
		{
			_onBack.Remove(OnClose);
			Close();
		}

		public void Open(LongUnlockDoneData value)
		{
			_data = value;
		}

		public class LongUnlockDoneData
		{
			public string Header;
			public string Description;
			public int AmountDublon;
		}
	}
}
