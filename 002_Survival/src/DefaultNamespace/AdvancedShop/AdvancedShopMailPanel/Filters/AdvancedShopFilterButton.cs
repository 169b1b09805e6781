/*
 * A filter button bound to one filter value. On Awake it shows that filter's localized name. A
 * press reports the value to the handler given to Listen. Select turns on its highlight only when
 * the chosen value is its own.
 */
using Survival.Widgets.UI.Button;
using UnityEngine;
using Zenject;
using System;
using Acme.Localization.Controllers;
using UnityEngine.UI;
namespace DefaultNamespace.AdvancedShop.AdvancedShopMailPanel.Filters
{
	public class AdvancedShopFilterButton : UISimpleButton
	{
		[SerializeField] 
		private AdvancedShopFilterName _name;
		[SerializeField]
		private Text _nameText;
		[SerializeField]
		private GameObject _selectImage;
		
		[Inject]
		private LocalizationManager _localization;
		
		private Action<AdvancedShopFilterName> _onFilterClick;
		
		private void Awake()
		{
			var nameUid = AdvancedShopFilterHelper.GetUid(_name);
			var name = _localization.GetLocalizedText(nameUid);
			_nameText.text = name;
		}
		
		public void Listen(Action<AdvancedShopFilterName> onClick)
		{
			_onFilterClick = onClick;
			// Registers the overridden Click with the base button, so a press goes through Click
			// to the stored handler.
			Listen(Click);
		}
		
		public void Select(AdvancedShopFilterName name)
		{
			var isSelect = _name == name;
			_selectImage.SetActive(isSelect);
		}
		
		protected override void Click()
		{
			_onFilterClick.Invoke(_name);
		}
	}
}
