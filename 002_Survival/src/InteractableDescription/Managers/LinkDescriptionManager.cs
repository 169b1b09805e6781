/*
 * A description manager built from localization, HUD controls, the OpenStation signal and a Pause
 * signal. It declares fields for the first three and a pause flag. Show receives the clicked
 * object and the description view. The private helpers take a station-receipt string, a key with
 * an object and a view, or a craft-item string array, and OnPause receives the new pause state.
 */
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using InteractableDescription.Abstracts;
using InteractableDescription.Enums;
using InteractableDescription.Test;
using InteractableDescription.Views;
using Survival.Signals;
using Survival.Views.UIView;
using Survival.Windows.Panels;

namespace InteractableDescription.Managers
{
	/// <summary>
	/// Class with sending signals to open/close window and show interactable description, but without any info about interactions with objects
	/// </summary>
	public class LinkDescriptionManager : BaseDescriptionManager
	{
		private readonly LocalizationManager _localization;
		private readonly HudControlsManager _hudControlsManager;
		private readonly OpenStation _openStation;

		private bool _isPause;

		public LinkDescriptionManager(LocalizationManager localization, HudControlsManager controlsTransition, OpenStation openStation, Pause pause)
		{

		}

		#region override

		/// <summary>
		/// These are get-only auto-properties with no initializer, so in the code here they return
		/// each enum's default value.
		/// </summary>
		public override ObjectDescriptionType Type { get; }
		public override DescriptionType TypeDescription { get; }

		public override void Show(BaseObjectDescription obj, BaseDescription description)
		{

		}

		private void ShowStationReciept(string data)
		{

        }

		private void ShowItemDescription(string key, BaseObjectDescription obj, BaseDescription description)
		{

        }

        private void ShowItemInCraft(string[] data)
        {
        }

		private void OnPause(bool onPause)
		{
		}

		#endregion
	}
}
