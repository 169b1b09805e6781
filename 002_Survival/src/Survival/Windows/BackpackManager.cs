/*
 * Runs the backpack window, which shows one panel at a time inside the view's Main area. Open
 * picks the panel: the string "StationUpgrade" selects the station upgrade panel, and any other
 * value is looked up by Name among the injected panels. In both cases Close() runs before the
 * chosen panel opens into Main. Listen and Unlisten are guarded by _isListen, so repeated calls do
 * nothing, and each real call sends a Captured statistic. Closing, from the view or from a
 * back-window signal naming this window, saves inventory and containers and closes it through the
 * windows controller.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Advertising.Enums;
using DefaultNamespace;
using DefaultNamespace.Survival.SequenceStation.StationUpgradePanel;
using DropContainers;
using DropContainers.Resource;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Helpers;
using Survival.Signals;
using Survival.Views;
using Survival.Views.UIView;
using Survival.Widgets;

namespace Survival.Windows
{   
	public class BackpackManager : AbstractWindowManager,
		IOpen<string>,
		IRootWindow,
		IDisposable
	{
		private readonly UIBackpackView _view;

		private readonly OnBackWindow _onBackWindow;

		private readonly List<IBackpack> _panels;

		private readonly ScreenStateChange _stateChange;
		private readonly BackpackClose _backpackClose;
		
		private readonly StatisticsInc _statisticsInc;
		
		private readonly UIDragItem _dragItem;
		
		private readonly IBackpack _inventory;
		private readonly DragInventoryManagerExtendable _inventoryManager;
		private readonly LowStatusSignal _lowStatus;
		private readonly InterstitialController _interstitialController;
		private readonly StationManager _stationManager;

		private readonly DefaultNamespace.ModernDesertTutorial.FreeResources.CheckAndAddFreeResources _checkAndAddFreeResources;

		private readonly DropContainerManager _containerManager;

		private bool _bool;

		private IBackpack _active;

		private string _panel;
		private bool _isListen;
		private readonly StationUpgradePanelManager _stationUpgrade;

		public void Open(string panel)
		{
			// This is an exact, case-sensitive match, and AttachStationUpgrade tests the same
			// string again before acting.
			if (panel == "StationUpgrade")
				AttachStationUpgrade(panel);
			else
			{
				Close();
				// List.Find returns the first panel whose Name matches, or null when none does. An
				// unknown name therefore leaves _active null, and the Open call on the next line
				// throws.
				_active = Find(panel);
				_active.Open(_view.Main);
			}
		}
		
		private void AttachStationUpgrade(string panel)
		{
			if (panel == "StationUpgrade")
			{
				Close();
				_active = _stationUpgrade;
				_active.Open(_view.Main);
			}
		}

		private IBackpack Find(string search) =>
			_panels.Find(x => x.Name == search);

		public override void Listen()
		{
			if (_isListen)
				return;
			
			_isListen = true;
			
			_view.Listen(OnClose);
			
			// Subscribing OnBack lets a back-window signal that carries this window's Name close
			// it.
			_onBackWindow.Subscribe(OnBack);
			
			// Sent here and again in Unlisten, so one listen-unlisten cycle adds 2 to the Captured
			// counter.
			SendOpenStatistics();
		}

		private void SendOpenStatistics()
		{
			_statisticsInc.Dispatch(StatisticsType.Captured, 1, CreatureUid.CreatureRecorder);
		}
		public override void Unlisten()
		{
			if (!_isListen)
				return;
			
			_isListen = false;
			
			_view.Unlisten();
			// The open panel closes with the window (as Open closes the window before the next panel).
			_active.Unlisten();
			_active.Detach();
			
			_onBackWindow.Unsubscribe(OnBack);
			SendOpenStatistics();
		}

		private void SomeMethod(bool cond, string statusUid)
		{
		}

		private void OnClose()
		{
			// Both saves run before the windows controller closes the window by Name.
			_interstitialController.ReloadAds();
			_backpackClose.Dispatch();
			_stateChange.Dispatch(ScreenState.Opened);
			_inventoryManager.Save();
			_containerManager.Save();
			_windowsController.Close(Name);
		}
		
		private void OnBack(string name)
		{
			// Back-window signals reach every subscriber, so names other than this window's are
			// ignored.
			if(name != Name)
				return;
			
			OnClose();
		}

		public void Dispose()
		{
			// Dispose relies on Unlisten's guard, which does nothing when the window is not
			// listening.
			Unlisten();
		}

		/// <summary>
		/// How the HUD opens the backpack: on the player's inventory, with no station panel beside it.
		/// </summary>
		public static class AttachMode
		{
			public const string Hide = DragInventoryAuxCtx.TypeId;
		}
	}
}
