/*
 * Shows a popup whose description is built from a localized uid. Its OK button opens the crafting
 * window on its "build" tab and then hides the popup. The close button and the back signal only
 * hide it. Open must set the text before Show, because the text comes from the uid it receives.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using UnityEngine;
using Zenject;

namespace Survival.Windows;

public class BuildStatusStoragePopupManager : AbstractWindowManager, IOpen<string>, IPopUp
{
	/// <summary>
	/// Holds the signal used to open the crafting window, which is built from the
	/// dependency-injection container.
	/// </summary>
	public class Transitions
	{
		public readonly OpenSignal<CraftingStudiedManager, CraftingStudiedManager.CraftOpenValue> Crafting;

		public Transitions(DiContainer container)
		{
			Crafting = new OpenSignal<CraftingStudiedManager, CraftingStudiedManager.CraftOpenValue>(container);
		}
	}

	private readonly Survival.Views.UIView.UIGoToStatusStoragePopup _view;

	private readonly OnBack _onBack;

	private readonly LocalizationManager _localization;

	private readonly Transitions _transitions;

	private string _uid;

	public override void Listen()
	{
		Signal(_view.OkButton.OnClick(OnOk));
		Signal(_view.CloseButton.OnClick(OnClose));
		Signal(_onBack.Listen(OnClose));
	}

	public override void Unlisten()
	{
		Unsignal(_view.OkButton.OnClick(OnOk));
		Unsignal(_view.CloseButton.OnClick(OnClose));
		Unsignal(_onBack.Unlisten(OnClose));
	}

	public void Open(string uid)
	{
		_uid = uid;
		// The uid is localized first, and the result is placed into the "wake_up" content text to
		// form the description.
		string text = _localization.Fixed(_uid);
		_view.Description.text = _localization.Content(text, "wake_up");
		_view.OkButton.Label = () => _localization.Content("ok");
		Show();
	}

	private void OnClose()
	{
		Hide();
	}

	private void OnOk()
	{
		// The crafting window is opened before this popup hides, and it is always opened on the
		// "build" tab.
		_transitions.Crafting.Open(new CraftingStudiedManager.CraftOpenValue
		{
			Tab = "build"
		});
		Hide();
	}
}
