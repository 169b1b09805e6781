/*
 * Shows a popup that confirms upgrading a construction. It shows the current and next icons and
 * the required ingredients. The OK button's sound is turned off whenever the container does not
 * hold enough of those ingredients. Each change to the container rechecks this. Confirming checks
 * the ingredients again and, if there are enough, calls the caller's OnEnough callback and hides
 * the popup. Cancel, close and back only hide it.
 */
using System;
using AdvancedShop.Offers.Things.TryRemove;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Containers.Controllers;
using Things.Models;

namespace Survival.Windows;

public class ConstructionUpgradePopupManager : AbstractWindowManager, IOpen<ConstructionUpgradePopupManager.Data>, IPopUp
{
	public class Data
	{
		/// <summary>
		/// The caller's action, run only when the upgrade is confirmed and the ingredients are
		/// enough.
		/// </summary>
		public Action OnEnough;

		public string CurrentIcon;

		public string NextIcon;

		public string Construction;

		/// <summary>
		/// The ingredients that the requirements view shows and that every enough-check tests.
		/// </summary>
		public Ingredient[] Ingredients;
	}

	private readonly Survival.Views.UIView.UIConstructionUpgradePopup _view;

	private readonly OnBack _onBack;

	private readonly TryRemoveItems _removeItems;

	private readonly StackContainer _container;

	private readonly LocalizationManager _localization;

	private Data _data;

	public override void Listen()
	{
		Signal(_view.CloseButton.OnClick(OnCancel));
		Signal(_view.CancelButton.OnClick(OnCancel));
		Signal(_view.OkButton.OnClick(OnUpgrade));
		Signal(_onBack.Listen(OnCancel));
		Signal(_container.IsChanged.OnChanged(OnEnough));
	}

	public void Open(Data data)
	{
		_data = data;
		_view.Description.text = _localization.Upgrade(data.Construction);
		_view.CancelButton.Label = () => _localization.Content("cancel");
		_view.OkButton.Label = () => _localization.Content("yes");
		_view.Item.Icons = _data.CurrentIcon;
		_view.ToItem.Icons = _data.NextIcon;
		_view.Resources1.Label = () => _localization.Content("required");
		_view.Resources2.Label = () => _localization.Content("current");
		_view.Requirements.Show(_data.Ingredients);
		// With too few ingredients, the OK button is marked so that its sound is disabled;
		// OnEnough keeps this flag current as the container changes.
		_view.OkButton.DisableSound = !_removeItems.IsEnoughTry(_data.Ingredients);
		Show();
	}

	private void OnUpgrade()
	{
		// The ingredients are checked again on click, because the container may have changed since
		// the popup opened; with too few, the click does nothing and the popup stays open.
		if (_removeItems.IsEnoughTry(_data.Ingredients))
		{
			_data.OnEnough();
			Hide();
		}
	}

	private void OnCancel()
	{
		Hide();
	}

	/// <summary>
	/// Runs on every container change while the popup is listening and recomputes the OK button's
	/// sound flag from the data that Open stored.
	/// </summary>
	private void OnEnough()
	{
		_view.OkButton.DisableSound = !_removeItems.IsEnoughTry(_data.Ingredients);
	}
}
