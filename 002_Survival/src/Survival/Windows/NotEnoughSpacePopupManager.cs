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
	/// <summary>
	/// Popup for a full inventory, opened with an array of actions that become its extend and
	/// not-extend callbacks.
	/// </summary>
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
		/// Number of openings that make up one cycle of the popup's variants.
		/// </summary>
		private const int FREQUENCY_SHOW_INAPP = 5;
		/// <summary>
		/// Storage key for the open counter, so the count persists between sessions; renaming it
		/// drops the stored count.
		/// </summary>
		private const string SAVE_KEY = "counter.notenoungspace";
		private Action _onExtend;
		private Action _onNotExtend;
		/// <summary>
		/// Count of openings, kept through Save and Load under SAVE_KEY.
		/// </summary>
		private int _openCounter;

		public override void Show()
		{
		}

		private void ShowVariantByOpenCount()
		{
		}

		private bool CheckBackpackQuest()
		{
			return default;
		}

		private bool CheckForUniqueTools(string uid)
		{
			return default;
		}

		public override void Hide(Action onComplete)
		{
		}

		public override void Listen()
		{
		}

		private void OnClose()
		{
		}

		private void OnExtend()
		{
		}

		public void Open(Action[] values)
		{
		}

		private void Save()
		{
		}

		private void Load()
		{
		}

		public override void Unlisten()
		{
		}

		public class Transitions
		{
			/// <summary>
			/// Signal that opens the crafting window with a CraftOpenValue.
			/// </summary>
			public OpenSignal<CraftingStudiedManager, CraftingStudiedManager.CraftOpenValue> Crafting;
		}
	}
}
