using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using DefaultNamespace.ModernDialogs.Data;
using Zenject;

namespace DefaultNamespace.ModernDialogs.Interface.Window
{
	/// <summary>
	/// Shows one dialog window; Next and Close both close it.
	/// </summary>
	public class ModernDialogWindowManager : AbstractWindowManager, IOpen<ModernDialogWindowValue>
	{
		private readonly ModernDialogWindowView _view;
		private readonly LocalizationManager _localization;
		private readonly OnBack _onBack;

		public override void Listen()
		{
			_view.Listen(OnNext);
			base.Listen();
		}

		/// <summary>
		/// Closes this window only (the next phrase opens as it closes), not the other windows back reaches.
		/// </summary>
		private void OnNext()
		{
			Hide();
		}
		
		public void Open(ModernDialogWindowValue value)
		{
			SetView(value);
			Show();
		}

		private void SetView(ModernDialogWindowValue value)
		{
			// With no character, the name is blank and the picture is cleared.
			_view.SetName(value.Character != null ? _localization.GetTranslate(value.Character.Uid): "");
			_view.SetDescription(_localization.GetTranslate(value.Text));
			_view.SetPicture(value.Character?.Picture);
			_view.ShowLast(value.IsLast);
		}
	}
}
