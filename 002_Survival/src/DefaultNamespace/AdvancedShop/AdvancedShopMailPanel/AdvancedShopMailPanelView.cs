/*
 * View for the mail window. It builds or reuses one cell per message under _placeForCells and
 * keeps each in _cells at its message's index. It switches between the list and the empty-mail
 * field. It passes the filter panel's choices to the manager's handler and opens or closes that
 * panel from the filter button. New cells come from the injected DiContainer, so their injected
 * members are filled.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using DefaultNamespace.AdvancedShop.AdvancedShopMailPanel.Filters;
using DefaultNamespace.ModernShop.Mail;
using Survival.Widgets.UI.Button;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.AdvancedShop.AdvancedShopMailPanel
{
	public class AdvancedShopMailPanelView : AbstractWindowPrefab
	{
		[SerializeField]
		private UISimpleButton _closeButton;
		[SerializeField]
		private GameObject _mainField;
		[SerializeField]
		private GameObject _emptyMailField;
		[SerializeField]
		private Transform _placeForCells;
		[SerializeField] 
		private AdvancedShopMailCell _mailCellPrefab;
		
		[Header("Filters")]
		[SerializeField]
		private UISimpleButton _filterOpenButton;
		[SerializeField]
		private AdvancedShopFilters _filters;
		
		[Inject]
		private DiContainer _di;
		
		/// <summary>
		/// Nothing here removes entries; when a later message list is shorter, cells past its end
		/// stay in the list.
		/// </summary>
		private readonly List<AdvancedShopMailCell> _cells = new List<AdvancedShopMailCell>();
		
		private Action<AdvancedShopFilterName> _onFilter;
		
		/// <summary>
		/// Take handlers are bound only to the cells that exist at this point, each with its own
		/// index, so CreateCells must run first.
		/// </summary>
		public void Listen(Action<int> onTake, Action<AdvancedShopFilterName> onFilter, Action onClose)
		{
			_closeButton.Listen(onClose);
			_onFilter = onFilter;
			_filterOpenButton.Listen(OnOpenFilters);
			_filters.Listen(OnFilterClick);
			for (var i = 0; i < _cells.Count; i++)
			{
				_cells[i].Listen(onTake, i);
			}
		}

		public override void Unlisten()
		{
			base.Unlisten();
			_closeButton.Unlisten();
			_filterOpenButton.Unlisten();
			_filters.Unlisten();
		}

		public void ShowEmptyMail(bool isEmpty)
		{
			_mainField.SetActive(!isEmpty);
			_emptyMailField.SetActive(isEmpty);
		}

		public void CreateCells(List<MailMessage> messages)
		{
			var index = 0;
			foreach (var message in messages)
			{
				CreateOrRefreshCell(message, index);
				index++;
			}
		}

		/// <summary>
		/// Indexes arrive as 0, 1, 2 and so on, so when the index reaches the cell count, the
		/// appended cell lands at exactly this index.
		/// </summary>
		private void CreateOrRefreshCell(MailMessage message, int index)
		{
			var count = _cells.Count;
			var isMoreThanCellsCount = index >= count;
			if (isMoreThanCellsCount)
			{
				CreateCell(message);
				return;
			}
			var cell = _cells[index];
			RefreshCell(message, cell);
		}

		private void CreateCell(MailMessage message)
		{
			var cell = _di.InstantiatePrefabForComponent<AdvancedShopMailCell>(_mailCellPrefab, _placeForCells);
			var icon = message.Item;
			var name = message.Item;
			var quantity = message.Quantity > 0 ? message.Quantity : message.Quantity;
			cell.Set(icon, name, quantity);
			_cells.Add(cell);
		}

		private void RefreshCell(MailMessage message, AdvancedShopMailCell cell)
		{
			var icon = message.Item;
			var name = message.Item;
			var quantity = message.Quantity > 0 ? message.Quantity : message.Quantity;
			// Reactivates the cell, since an earlier take or filter may have hidden it.
			cell.gameObject.SetActive(true);
			cell.Set(icon, name, quantity);
		}

		private void OnOpenFilters()
		{
			_filters.Click();
		}

		/// <summary>
		/// _onFilter is set in Listen and must be set before any filter click arrives.
		/// </summary>
		private void OnFilterClick(AdvancedShopFilterName name)
		{
			_onFilter(name);
		}

		public void ShowCell(int index, bool isShow)
		{
			// The index must lie within _cells; List throws ArgumentOutOfRangeException otherwise.
			var cell = _cells[index];
			cell.gameObject.SetActive(isShow);
		}

		public void ShowInventoryFull(int index)
		{
			var cell = _cells[index];
			cell.ShowInventoryFull();
		}
	}
}
