/*
 * Popup shown when space runs out. Each Show loads a persisted open counter, increments it, saves
 * it and reports it to statistics, and every fifth opening also shows a red alert. Open takes up
 * to two caller actions: the first runs on extend and the second runs when the popup is hidden
 * without extending. If there is no extend action and the backpack can still grow, Extend opens
 * crafting on the BACKPACK_1 recipe instead.
 */
using System;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Containers.Controllers;
using DefaultNamespace;
using Statistics.Signals;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.UIView;

namespace Survival.Windows
{
	public class NotEnoughSpacePopupManager : AbstractWindowManager, IOpen<Action[]>, IPopUp
	{
		private readonly OnBack _onBack;
		private readonly Transitions _transitions;
		private readonly UINotEnoughSpacePopup _view;
		private readonly IDataService _dataService;
		private readonly StatisticsAdd _statisticsAdd;
		private readonly PlayerBackpacksManager _playerBackpacksManager;
		private readonly StackContainer _belt;
		private readonly StackContainer _equipment;
		private readonly NewBuildProxyHelper _builder;
		private readonly AlertsShow _alertsShow;
		/// <summary>
		/// The alert shows when the counter is a multiple of this value, for example at 5, 10 and
		/// 15.
		/// </summary>
		private const int FREQUENCY_SHOW_INAPP = 5;
		/// <summary>
		/// The data-service key that keeps the open counter between sessions.
		/// </summary>
		private const string SAVE_KEY = "counter.notenoungspace";
		private Action _onExtend;
		private Action _onNotExtend;
		private int _openCounter;

		public override void Show()
		{
			// The counter is loaded first so the increment builds on the stored value. For
			// example, a stored 4 becomes 5, 5 is saved, and because 5 % 5 == 0 the alert shows.
			Load();
			_openCounter++;
			Save();
			base.Show();
			ShowVariantByOpenCount();
		}

		private void ShowVariantByOpenCount()
		{
			// Once a cycle the alert also tells the player the backpack is full.
			_statisticsAdd.Dispatch("not_enough_space", _openCounter);
			if (_openCounter % FREQUENCY_SHOW_INAPP == 0)
				_alertsShow.ShowTextInAlert("not_enough_space", AlertColor.Red, false);
		}

		private bool CheckBackpackQuest()
		{
			// Returns true only while the backpack has not yet reached its maximum size.
			return !_playerBackpacksManager.IsAlreadyExtendMaxSize();
		}

		private bool CheckForUniqueTools(string uid)
		{
			return default;
		}

		public override void Hide(Action onComplete)
		{
			// Closed without extending, the caller's not-extend action runs once the popup is gone.
			var notExtend = _onNotExtend;
			// The field is cleared before hiding so the not-extend action runs at most once, even
			// if Hide is called again.
			_onNotExtend = null;
			base.Hide(() =>
			{
				notExtend?.Invoke();
				onComplete?.Invoke();
			});
		}

		public override void Listen()
		{
			_view.Listen(OnExtend, OnClose);
		}

		private void OnClose()
		{
			_onBack.Dispatch(Name);
		}

		private void OnExtend()
		{
			// The caller's extend action, or else, while the backpack can still grow, the crafting of
			// a backpack.
			var extend = _onExtend;
			// Clearing the not-extend action first means the Hide call below does not also run it
			// when the player chose to extend.
			_onNotExtend = null;
			Hide(null);
			if (extend != null)
				extend();
			else if (CheckBackpackQuest())
				_transitions.Crafting.Open(new CraftingStudiedManager.CraftOpenValue { Recipe = Constants.Tags.Items.BACKPACK_1 });
		}

		public void Open(Action[] values)
		{
			// Missing entries become null, so an empty array clears both actions. A null array
			// would throw on Length.
			_onExtend = values.Length > 0 ? values[0] : null;
			_onNotExtend = values.Length > 1 ? values[1] : null;
		}

		private void Save()
		{
			_dataService.SetValue(SAVE_KEY, _openCounter);
		}

		private void Load()
		{
			// Defaults to 0 when no counter has been stored yet.
			_openCounter = _dataService.TryGetValue(SAVE_KEY, 0);
		}

		public override void Unlisten()
		{
			_view.Unlisten();
		}

		public class Transitions
		{
			public readonly OpenSignal<CraftingStudiedManager, CraftingStudiedManager.CraftOpenValue> Crafting;
		}
	}
}
