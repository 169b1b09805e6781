using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using UnityEngine;
using Zenject;

namespace InteractionObjects.LongUnlock
{
	/// <summary>
	/// Popup shown after a long unlock finishes; opened with a LongUnlockDoneData holding the
	/// title, text and premium coin count.
	/// </summary>
	public class LongUnlockDonePopupManager : AbstractWindowManager, IOpen<LongUnlockDonePopupManager.LongUnlockDoneData>, IPopUp
	{
		private readonly LongUnlockDonePopupWindow _view;
		private readonly OnBack _onBack;
		private LongUnlockDonePopupManager.LongUnlockDoneData _data;

		public override void Listen()
		{

		}

		private void OnClose()
		{

		}

		public void Open(LongUnlockDoneData value)
		{

		}

		/// <summary>
		/// Plain carrier for the popup's title, text and awarded coin amount.
		/// </summary>
		public class LongUnlockDoneData
		{
			public string Header;
			public string Description;
			public int AmountDublon;
		}
	}
}
