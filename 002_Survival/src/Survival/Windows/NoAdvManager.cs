/*
 * Popup window manager around a UIInfoWindowNoAdv view, with a back signal and a Transitions
 * holder whose Bank signal opens BankManager with a string value.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Survival.Views.UIView;

namespace Survival.Windows
{
	public class NoAdvManager : AbstractWindowManager, IPopUp
	{
		private readonly UIInfoWindowNoAdv _view;
		private readonly OnBack _onBack;
		private readonly Transitions _transitions;

		public override void Listen()
		{
		}

		private void OnGotoBank()
		{
		}

		public override void Unlisten()
		{
		}

		private void OnClose()
		{
		}

		public class Transitions
		{
			public readonly OpenSignal<BankManager, string> Bank;
		}
	}
}
