/*
 * Opens the bank deposit screen when the bank is requested, unless the level is unloading. While
 * an activity is in use it shows the alarm clock window instead. Initialize hooks LateDispose to
 * the windows controller's "has windows" true state, and LateDispose unhooks itself before calling
 * OnBankForMoney, so that hook fires at most once per Initialize.
 */
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Observer.Interfaces;
using LoadLevelManager.Signals;
using Survival.Views.Panels;
using Survival.Views.UIPanels;
using Survival.Windows;
using Zenject;

namespace Survival.Views.Other
{
	public class BankButtonsListener : IInitializable
	{
		private readonly WindowsController _windows;
		private readonly BankManager _bankManager;
		private readonly UnloadLevel _unloadLevel;
		private readonly UIHudStatusBar _statusBar;
		private readonly UIInventoryInfoPanelNEW _inventory;
		private readonly UIDropContainerPanel _dropContainer;

		private bool _isUseActivity => _observableIsUseActivity.IsTriggered();

		private readonly IObserverLite<bool> _observableIsUseActivity;

		private void OnBank()
		{
			if (_unloadLevel.Working)
				return;

			if (_isUseActivity)
			{
				_windows.Show(Windows.AlarmClock);
				return;
			}
			
			// With the inventory window open, the request goes through LateDispose, which also
			// drops the one-shot hook, instead of opening the deposit directly.
			if (_windows.HasWindow(Windows.Inventory))
				LateDispose();
			else
				_bankManager.ShowDeposit(_statusBar, _inventory, _dropContainer);
		}

		private void OnBankForMoney()
		{
			// Unlike OnBank, this path also gives up while the activity shop window is open.
			if (_unloadLevel.Working || _windows.HasWindow(Windows.ActivityShop))
				return;
			
			if (_isUseActivity)
			{
				_windows.Show(Windows.AlarmClock);
				return;
			}

			_bankManager.ShowDeposit(_statusBar, _inventory, _dropContainer);
		}

		public void Initialize()
		{
			_windows.OnHasWindows.advancedState.StateTrue += LateDispose;
		}

		private void LateDispose()
		{
			_windows.OnHasWindows.advancedState.StateTrue -= LateDispose;
			
			OnBankForMoney();
		}
	}
}
