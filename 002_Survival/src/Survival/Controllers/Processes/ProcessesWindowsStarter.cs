/*
 * Chooses which processes window to open for an item. The extended processes window opens directly
 * when no limit applies or the item already has a running process. The unblock window opens when
 * an extended process is in the inventory and the item is not the dublons process; otherwise the
 * extended window opens with a buy callback. A successful purchase reopens the extended window in
 * dublons mode and runs the repeat action stored by ShowWithRepeat.
 */
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using DefaultNamespace.ProcessesExtended.ProcessesExtendedWindow;
using Statistics.Signals;
using Survival.Controllers.Processes.Windows.UnblockProcessesWindow;
using Survival.Controllers.Windows;
using Survival.Data;
using Survival.Signals;
using Things.Models;
using UnityEngine;

namespace Survival.Controllers.Processes {
	public class ProcessesWindowsStarter {
		private readonly WindowsController _windows;
		private readonly Items _itemsDb;
		private readonly DefaultNamespace.ProcessesExtended.ProcessesExtendedManager _processesExtendedManager;
		private readonly StatisticsAdd _statisticsAdd;
		private readonly ProcessesManager _processesManager;

		private System.Action _onRepeat;
		
		public void Show(string item = null) {
			// Either no limit or a running process for this item leads straight to the extended
			// window, without dublons mode.
			if (!IsLimitProcesses() || _processesManager.GetCurrentProcess(item) != null)
			{
				ShowExtendedProcessesWindow(item, false);
				return;
			}
			
			var extendedProcess = _processesExtendedManager.GetExtendedProcessFromInventory();
			// The dublons process never gets the unblock window; it falls through to the buy
			// offer.
			if (extendedProcess != null && item != ProcessesManager.DUBLONS_PROCESS)
			{
				ShowUnblockWindow();
				return;
			}

			_windows.Open<ProcessesExtendedWindowManager, ProcessesExtendedWindowValue>(
					new ProcessesExtendedWindowValue()
					{
						OnBuy = OnBuyExtendedProcess
					});
		}

		private void ShowUnblockWindow()
		{
			_windows.Open<UnblockProcessesWindowManager, UnblockProcessesWindowValue>(
					new UnblockProcessesWindowValue
					{
						OnUnblock = OnUnblock
					});
		}

		private void OnUnblock()
		{
			_itemsDb.GetBy("noPlaceProcesses");
			ShowUnblockWindow();
		}

		private void ShowExtendedProcessesWindow(string item, bool forDublons)
		{
			_windows.Open<ProcessesExtendedWindowManager, ProcessesExtendedWindowValue>(new ProcessesExtendedWindowValue()
				{
					Item = _itemsDb.GetBy(item),
					IsForDublons = forDublons
				});
		}

		public void ShowWithRepeat(System.Action onRepeat, string item) {
			// The action stays stored after this call, so later plain Show calls still run it
			// after a purchase until it is replaced.
			_onRepeat = onRepeat;
			Show(item);
		}

		private void OnBuyExtendedProcess()
		{
			var extendedProcess =
				_itemsDb.GetBy(ProcessesManager.EXTENDED_PROCESS, ProcessesManager.WAREHOUSE_CONTAINER_UID);
			// Because of short-circuiting, forBuy is only consulted for Real items; Dev items pass
			// without it, and any other type does nothing.
			if ((extendedProcess.ProductionType == Item.EProductionType.Real && _statisticsAdd.forBuy(extendedProcess)) ||
			    extendedProcess.ProductionType == Item.EProductionType.Dev)
			{
				ShowExtendedProcessesWindow(ProcessesManager.EXTENDED_PROCESS, true);
				if(_onRepeat != null)
					_onRepeat.Invoke();
			}
		}

		/// <summary>
		/// The limit applies while the noPlaceProcesses item's Unlock flag is true.
		/// </summary>
		public bool IsLimitProcesses() {
			var item = _itemsDb.GetBy("noPlaceProcesses");
			return item.Unlock;
		}

		/// <summary>
		/// Told when the first process starts.
		/// </summary>
		public System.Action OnFirstProcessStarted { set => _processesManager.OnFirstProcessStarted = value; }
	}
}
