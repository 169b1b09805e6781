/*
 * Filter drop-down panel. Each filter button reports its value here. The panel records it as
 * LastName, updates the localized current-name label and the highlight on each button, then passes
 * the value on. Show sets the panel object's active state. Click flips it, and the close button
 * hides it.
 */
using System;
using System.Collections.Generic;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Acme.Localization.Controllers;
namespace DefaultNamespace.AdvancedShop.AdvancedShopMailPanel.Filters
{
	public class AdvancedShopFilters : MonoBehaviour
	{
		[SerializeField] 
		private List<AdvancedShopFilterButton> _buttons;
		[SerializeField] 
		private Text _currentNameText;
		[SerializeField] 
		private UISimpleButton _closeFilterPanelButton;
		
		[Inject]
		private LocalizationManager _localization;
		
		private Action<AdvancedShopFilterName> _onClick;
		
		/// <summary>
		/// Starts as All until a button click records another filter.
		/// </summary>
		private AdvancedShopFilterName _lastName = AdvancedShopFilterName.All;
		
		public AdvancedShopFilterName LastName => _lastName;

		public void Listen(Action<AdvancedShopFilterName> onClick)
		{
			_onClick = onClick;
			foreach (var button in _buttons)
			{
				button.Listen(OnClick);
			}
			_closeFilterPanelButton.Listen(() => Show(false));
		}

		/// <summary>
		/// Selection is updated before the handler runs, so LastName already holds the new value
		/// when the handler is called.
		/// </summary>
		private void OnClick(AdvancedShopFilterName name)
		{
			Select(name);
			_onClick(name);
		}

		private void Select(AdvancedShopFilterName name)
		{
			_lastName = name;
			var nameText = _localization.GetLocalizedText(AdvancedShopFilterHelper.GetUid(name));
			_currentNameText.text = nameText;
			foreach (var button in _buttons)
			{
				button.Select(name);
			}
		}

		public void Show(bool isShow)
		{
			gameObject.SetActive(isShow);
		}

		public void Click()
		{
			// activeSelf is the panel's own flag, so an inactive parent does not change which way
			// the toggle goes.
			var isOpen = gameObject.activeSelf;
			var newState = !isOpen;
			Show(newState);
		}

		/// <summary>
		/// Takes the filter buttons' and the close button's listeners off.
		/// </summary>
		public void Unlisten()
		{
			_onClick = null;
			foreach (var button in _buttons)
			{
				button.Unlisten();
			}
			_closeFilterPanelButton.Unlisten();
		}
	}
}
