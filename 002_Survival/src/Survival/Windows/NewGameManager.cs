/*
 * Asks whether to start a new game and acts on the answer from a yes/no popup. Yes sends a
 * "new_game" analytics event, empties the player's containers, creates and saves a new player,
 * closes the popup and loads "GameScene". No only closes the popup. Listen and Unlisten attach and
 * detach the same two handlers, so they are meant to be called in pairs.
 */
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Adrvertise;
using Containers.Controllers;
using DefaultNamespace;
using DefaultNamespace.ModernQuestsSystem;
using InteractableInterfaceNew;
using Other;
using Statistics;
using Survival.Controllers;
using Survival.Models;
using Survival.Scales;
using Survival.Scales.Interfaces;
using Survival.Views.UIView;

namespace Survival.Windows
{
	public class NewGameManager : AbstractWindowManager
	{
		private readonly YesNoPopup _view;
		private readonly OnBack _onBack;
		private readonly LocalizationManager _localization;
		private readonly PlayerManager _playerManager;
		private readonly AnalyticsRaft _analytics;
		private readonly IDataService _dataService;
		private readonly NewBuildProxyBuilder _builder;
		private readonly StartIngridients _startIngridients;
		private readonly Loading _loading;
		private readonly StackContainer _stackContainer;
		private readonly StatisticsManager _statisticsManager;
		private readonly ICharacteristicManager _characteristicsManager;
		private readonly EffectsManager _effectsManager;
		private readonly IModernQuestManager _modernQuestManager;
		private readonly InteractableFingersManager _fingersManager;
		public static int Money;
		public static int Watch;

		public override void Listen()
		{
			_view.BtnYes.onClick.AddListener(OnNewGame);
			_view.BtnNo.onClick.AddListener(OnClose);
		}

		private void OnNewGame()
		{
			// A fresh player (the starting things in the backpack and belt, the start recipes) is saved over the old one,
			// then the world loads again.
			_analytics.SendEvent("new_game");
			// Containers are emptied before Create and SaveData, so what gets saved is the newly
			// created player and not one mixed with the old contents.
			_playerManager.RemoveAllContainers();
			_playerManager.Create();
			_playerManager.SaveData();
			// The popup is closed through the back signal before the scene load starts.
			_onBack.Dispatch(Name);
			_loading.LoadScene("GameScene");
		}

		private void SelectHook()
		{
		}

		private void OnClose()
		{
			_onBack.Dispatch(Name);
		}

		public override void Unlisten()
		{
			// Method-group delegates for the same instance and method compare equal, so these
			// calls remove exactly the listeners that Listen added.
			_view.BtnYes.onClick.RemoveListener(OnNewGame);
			_view.BtnNo.onClick.RemoveListener(OnClose);
		}
	}
}
