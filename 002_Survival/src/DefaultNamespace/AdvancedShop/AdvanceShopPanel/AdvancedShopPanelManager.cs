/*
 * Builds the advanced shop panel from the shop data and handles clicks on its cells and rubrics.
 * Each render runs GetData, then ShowRubrics, then ShowCells. That order matters: ShowRubrics may
 * set _currentRubric to the first rubric, and ShowCells then shows only that rubric's cells. A
 * rubric click or a purchase that hides a cell runs the render again. Purchases go to the shop
 * manager, except video cells, which show an ad, and stop timer cells, which stop their timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Controllers;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using DefaultNamespace.ModernShop.FundedBox;
using DefaultNamespace.Survival.AdditionalPanel;
using Survival;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel
{
	public class AdvancedShopPanelManager : AbstractPanelManager
	{
		private readonly AdvancedShopPanelView _view;
		private readonly AdvancedShopData _shopData;
		private readonly AdvancedShopManager _manager;
		private readonly FundedBoxShop _fundedBoxShop;
		private readonly AdvancedShopLootBoxesBuyer _lootBoxesBuyer;
		private readonly IStopTimers _stopTimers;
		private readonly WindowsController _windows;
		private string _currentRubric;

		public override string Uid =>
			TranslatorProvider.TranslateText("AdvancedShopPanel/Advanced", "add_button_cell_text");

		public override void Listen()
		{
			Show(_currentRubric);
		}

		public void Show(string startRubric)
		{
			// Null is allowed here; ShowRubrics then falls back to the first visible rubric.
			_currentRubric = startRubric;
			Show();
		}

		private void Show()
		{
			List<AdvancedShopRubricValue> data = GetData();
			ShowRubrics(data, _currentRubric);
			ShowCells(data);
		}

		/// <summary>
		/// Clones each rubric, orders rubrics by Id and their cells by PositionInRubric, and drops
		/// cells that IsNotNeedCellCreate rejects. It then groups what is left by rubric Uid and
		/// rebuilds one rubric per group. A rubric whose cells are all dropped has no group, so it
		/// does not appear in the result.
		/// </summary>
		private List<AdvancedShopRubricValue> GetData() => _shopData.ShopRubrics
			.Select(value => value.Clone())
			.OrderBy(value => value.Id)
			.SelectMany(
				value =>
				{
					value.CellValues = value.CellValues.OrderBy(cellValue => cellValue.PositionInRubric).ToList();
					return value.CellValues;
				},
				(value, cell) => new
				{
					value,
					cell,
				})
			.Where(t => !IsNotNeedCellCreate(t.cell))
			.GroupBy(@t => t.value.Uid)
			.Select(grouping => grouping
				.Select(arg => new AdvancedShopRubricValue(arg.value)
					.Set(arg.cell)))
			.Select(
				value => new AdvancedShopRubricValue(value.First())
					.SetCellValues(value))
			.ToList();

		/// <summary>
		/// Hides one-time cells already bought, and video cells while no free video ad is available.
		/// </summary>
		private bool IsNotNeedCellCreate(AdvancedShopCellValue cell) => (cell.IsBoughtOneTime && _manager.IsBought(cell.Uid)) ||
																						(cell.TypeCell == AdvancedShopCellType.VideoCell && !AdsManager.VideoAdIsFree());

		private void ListenCells(Action<string> onBuy) => _view.SetCellCallback(onBuy);

		public void OnBuy(string uid)
		{
			// Searches the unfiltered shop data, so a cell hidden from the view is still found by
			// its uid.
			AdvancedShopCellValue value = FindCell(uid);

			if (value == null)
				return;

			switch (value.TypeCell)
			{
				case AdvancedShopCellType.VideoCell:
					// The ad may have stopped being free since the cells were drawn, so this is
					// checked again at click time.
					if (!AdsManager.VideoAdIsFree())
						return;
					CreateVideoStopTimer(value);
					AdsManager.ShowForMenuVideo(uid);
					break;
				case AdvancedShopCellType.StopTimerCell:
					_stopTimers.Stop(uid);
					return;
				default:
					_manager.Buy(uid);
					// Re-rendering lets IsNotNeedCellCreate drop the one-time cell that was just
					// bought.
					if (value.IsBoughtOneTime)
						Show();
					break;
			}
		}

		private void CreateVideoStopTimer(AdvancedShopCellValue value)
		{
			// The panel re-renders only when the cell asks for a stop timer and one was created.
			if (value.NeedStopTimer == null || !_stopTimers.TryCreate(value))
				return;

			Show();
		}

		private void OpenSuperBox() => _lootBoxesBuyer.Buy(BoxType.SuperBox);

		private AdvancedShopCellValue FindCell(string uid) => _shopData.ShopRubrics
			.SelectMany(value => value.CellValues, (value, x) => x)
			.FirstOrDefault(x => x.Uid == uid);

		private void ShowCells(List<AdvancedShopRubricValue> data)
		{
			_view.ClearCells();
			_view.SetCells(data.FirstOrDefault(x => x.Uid == _currentRubric)?.CellValues);
			ListenCells(OnBuy);
		}

		private void ShowRubrics(List<AdvancedShopRubricValue> data, string startRubric)
		{
			_view.ClearRubrics();
			_view.SetRubrics(data);
			// With no start rubric this selects the first rubric in Id order; with no rubrics at
			// all, SelectRubric returns early.
			SelectRubric(startRubric ?? data.Select(x => x.Uid).FirstOrDefault());
			_view.SetRubricCallback(OnRubricClick);
		}

		private void OnRubricClick(string rubricUid)
		{
			// A null or empty uid leaves the current rubric and the view unchanged.
			if (string.IsNullOrEmpty(rubricUid))
				return;

			_currentRubric = rubricUid;
			List<AdvancedShopRubricValue> data = GetData();
			ShowRubrics(data, _currentRubric);
			ShowCells(data);
		}

		private void SelectRubric(string uid)
		{
			if (uid == null)
				return;

			_currentRubric = uid;
			_view.SelectActiveRubric(uid);
		}

		/// <summary>
		/// The shop's videos go through its manager.
		/// </summary>
		private AdvancedShopManager AdsManager => _manager;

		/// <summary>
		/// The goods of the shop's current rubric, each shown with its button; the value the bank
		/// opened the shop with.
		/// </summary>
		public List<AdvanceShopGoodItem> Goods =>
			GetData().FirstOrDefault(x => x.Uid == _currentRubric)?.CellValues.Select(x => new AdvanceShopGoodItem(x)).ToList()
			?? new List<AdvanceShopGoodItem>();

		public string OpenedValue;
	}
}
