using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using AdvancedShop.Offers.Things.TryRemove;
using Adrvertise;
using Advertising.Enums;
using Construct.Replace.Signals;
using Containers.Controllers;
using DefaultNamespace;
using DefaultNamespace.Preview;
using Dublons.Signals;
using Save.Models;
using Spreadsheets.Stepables;
using Spreadsheets.Time;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Interfaces;
using Survival.Models;
using Survival.Scales.Interfaces;
using Survival.Signals;
using Survival.Views.Panels;
using Things.Enums;
using Things.Models;
using UnityEngine;

namespace Survival.Windows.Panels
{
	/// <summary>
	/// контроллер экрана крафта\изучания 
	/// </summary>
	public class CraftStudiedInfoManager : ICrafting, IPanel, IStepable
	{
		private const float TIME_FOR_CRAFT = 2;

		private readonly UICraftStudiedInfoPanel _view;
        
		private readonly StackContainer _belt;        
		private readonly StackContainer _equipment;        
		private readonly AnalyticsRaft _analyticsRaft;              
		private readonly AddExperience _addExperience;        
		private readonly InventoryInfoManagerNEW _inventoryManager;        
		private readonly PlayerBackpacksManager _playerBackpacksManager;
		private readonly RecipeSelect _select;              
		private readonly LocalizationManager _localization;        
		private readonly AddItemGroup _addItems;        
		private readonly Transitions _transitions;        
		private readonly NewBuildProxyHelper _builder;        
		private readonly PlayerManager _playerManager;        
		private readonly DublonSignals _signals;        
		private readonly AdvertiseShow _advertise;        
		private readonly StatisticsAdd _statisticsAdd;
		private readonly Items _items;        
		private readonly RecipeStudyInProgress _studyInProgress;        
		private readonly CraftBuilding _craftBuilding ;        
		private readonly OnBackFull _onBackFull;
		private readonly FindConstructionPlace _findConstructionPlace;
		private readonly ReplaceSignals _replaceSignals;
		private readonly TryRemoveItems _removeItems;
		private readonly HealthRegenerationSettings _healthRegenerationSettings;
		private readonly PlayerStatus _playerStatus;
		private readonly ICharacteristicManager _characteristicsManager;
		private readonly BaseTimeProvider _timeProvider;
		private readonly AlertsShow _alertsShow;
		private readonly Construct.Model.Constructions _constructions;

		private Recipe _recipe;
		private PlayerJson _player;
		private bool _isStudyInProgress;
		private int _recipeIndex;
		private int _recipeIndexInProgress;
		private float _nextTimeUpdate;
		private bool _isPopup;
		private Ingredient[] _ingredients;
		private float _timeBlockCraft;
		private bool _isRecipeWasChanged;

		public string Uid
		{
			get { return _view.Uid; }
		}

		public Recipe Recipe
		{
			get { return _recipe; }
			set { SetRecipe(value); }
		}

		public void Attach(Transform parent)
		{
			_view.Attach(parent);
			Refresh();
		}

		public void Detach()
		{
			_view.Detach();
		}

		public void Listen()
		{
			_player = _playerManager.GetPlayerJson();
			_view.Listen(OnCraft, OnNotEnoughLevel, OnStudy, OnSpeedUpForGold, OnSpeedUpForVideo, OnStudyComplete, Refresh, _timeProvider);
			_select.Listen(SetRecipe);
		}

		public void Unlisten()
		{
			_view.Unlisten();
			_select.Unlisten(SetRecipe);
		}

		/// <summary>
		/// The player's things: what a craft takes from and puts in.
		/// </summary>
		private StackContainer GetContainer()
		{
			return _playerBackpacksManager.PlayerContainer;
		}

		public bool IsPaused
		{
			get { return _recipe == null; }
		}

		/// <summary>
		/// Redraws the recipe once a second, so the counts follow the player's things.
		/// </summary>
		public void Step()
		{
			if (Time.time < _nextTimeUpdate)
				return;
			_nextTimeUpdate = Time.time + 1f;
			Refresh();
		}

		/// <summary>
		/// The parameterless overload is separate from SetStudyInProgress(bool) below, so renaming
		/// or removing either one changes which overload callers bind to.
		/// </summary>
		private void SetStudyInProgress()
		{
			var timer = GetStudyTimer();
			_view.SetStudyInProgress(timer.Time, _recipe.UnlockCost, Spreadsheets.Time.TimeProvider.GetStringForTicks(timer.Time * 1000L));
		}

		private void SetRecipe(Recipe recipe)
		{
			_isRecipeWasChanged = _recipe != recipe;
			_recipe = recipe;
			_ingredients = recipe?.Ingredients;
			Refresh();
		}

		private bool IsTutorialFreeBuild(string uid)
		{
			return false;
		}

		/// <summary>
		/// The study ends at once for a video watched to its end, or for the recipe's unlock cost in dublons.
		/// </summary>
		private void OnSpeedUpForVideo()
		{
			_advertise.ShowVideo("study_speed_up", OnVideoShow);
		}

		private void OnVideoShow(Result result)
		{
			if (result == Result.Success)
				OnStudyComplete();
		}

		private void OnSpeedUpForGold()
		{
			_signals.Take(_recipe.UnlockCost, OnStudyComplete, "study_speed_up");
		}

		/// <summary>
		/// Crafts the recipe when the player holds every ingredient; a craft within TIME_FOR_CRAFT
		/// of the last one, or short of an ingredient, does nothing.
		/// </summary>
		private void OnCraft()
		{
			if (_recipe == null || Time.time < _timeBlockCraft)
				return;
			if (!_removeItems.IsEnoughTry(_ingredients))
				return;
			OnEnoughIngridients();
		}

		/// <summary>
		/// A crafted building takes its ingredients and goes to no inventory (see OnBuildSuccess); a result that doesn't fit shows the inventory full and takes nothing.
		/// </summary>
		private void OnEnoughIngridients()
		{
			if (_recipe.Kind == RecipeClass.Build)
			{
				RemoveIngridients();
				OnBuildSuccess();
				return;
			}
			if (!GetContainer().IsEnoughSpace(_recipe.Result.Thing, _recipe.Result.Amount))
			{
				_view.ShowInventoryFull();
				return;
			}
			RemoveIngridients();
			OnCraftSuccess();
		}

		private void OnNoSpace(ItemsForAdd items)
		{
			_view.ShowInventoryFull();
		}

		private int Count()
		{
			return GetContainer().Count(_recipe.Result.Thing);
		}

		/// <summary>
		/// The building crafted: the windows close and the search of a place for its construction starts,
		/// which the Build activity answers.
		/// </summary>
		private void OnBuildSuccess()
		{
			_craftBuilding.Invoke();
			_onBackFull.Fire();
			_findConstructionPlace.Action(_constructions.Find(_recipe.Result.Thing.Uid), null, null);
			AddExp(_recipe.Kind);
			_timeBlockCraft = Time.time + TIME_FOR_CRAFT;
		}

		/// <summary>
		/// A building gives the experience of building, anything else crafted that of a station.
		/// </summary>
		private void AddExp(RecipeClass kind)
		{
			_addExperience.Dispatch(kind == RecipeClass.Build ? DefaultNamespace.Exp.ExpType.Building : DefaultNamespace.Exp.ExpType.Station);
		}

		private void CheckStatusStorage(string uid)
		{
		}

		private void OnCraftSuccess()
		{
			var result = _recipe.Result;
			_addItems.Sender().AddItem(result.Thing, result.Amount).Send();
			_view.ShowHint(result.Amount, _items.Get(result.Thing)?.Icon, _localization.Localize(result.Thing));
			AddExp(_recipe.Kind);
			_timeBlockCraft = Time.time + TIME_FOR_CRAFT;
			Refresh();
		}

		private void RemoveIngridients()
		{
			foreach (var ingredient in _ingredients)
				GetContainer().Remove(ingredient.Thing, ingredient.Amount);
		}

		private void OnNotEnoughLevel()
		{
		}

		/// <summary>
		/// The recipe joins the player's studied ones, its timer the time its study ends.
		/// </summary>
		private void OnStudy()
		{
			_player.RecipeUids.Add(_recipe.Uid);
			_player.RecipeTimers.Add(_timeProvider.GetTime() + Spreadsheets.Time.TimeProvider.GetTicksForSeconds(_recipe.Time));
			_studyInProgress.Invoke();
			Refresh();
		}

		/// <summary>
		/// Hands out the study-timer record declared at the end of this class: the recipe and the
		/// seconds its study has left.
		/// </summary>
		public StudyTimers GetStudyTimer()
		{
			var left = _player.RecipeTimers[_recipeIndexInProgress] - _timeProvider.GetTime();
			return new StudyTimers { Receipt = _recipe.Uid, Time = (int)Mathf.Max(0f, left / 1000f) };
		}

		/// <summary>
		/// Shows the recipe (its result's name and description) and, once studied, what it needs against
		/// what the player holds; else its study, or the study's time left; with no recipe, the choice of one.
		/// </summary>
		private void Refresh()
		{
			if (_recipe == null)
			{
				_view.ResetRecipe();
				return;
			}
			var item = _items.Get(_recipe.Result.Thing);
			_view.SetRecipe(_localization.Localize(item?.Name), _localization.Localize(item?.Description), _recipe);
			CheckStudyInProgress();
			if (_isStudyInProgress)
				SetStudyInProgress();
			else if (_recipeIndexInProgress < 0)
				_view.SetStudy(_recipe.Time);
			else
				_view.SetCraft(GetContainer(), Count() > 0, false);
		}

		private void SetStudyInProgress(bool cond)
		{
			_isStudyInProgress = cond;
		}

		private void OnStudyComplete()
		{
			UnlockRecipe();
			Refresh();
		}

		private void SendRecipeCraftAnalytics()
		{
		}

		/// <summary>
		/// The recipe's place among the player's studied ones (-1 while it is not studied), and whether
		/// its study is still going on.
		/// </summary>
		private void CheckStudyInProgress()
		{
			_recipeIndexInProgress = _player.RecipeUids.IndexOf(_recipe.Uid);
			SetStudyInProgress(_recipeIndexInProgress >= 0 && _player.RecipeTimers[_recipeIndexInProgress] > _timeProvider.GetTime());
		}

		private void UnlockRecipe()
		{
			_player.RecipeTimers[_recipeIndexInProgress] = 0;
		}

		private void ResetRecipe()
		{
			_recipe = null;
			_ingredients = null;
			_view.ResetRecipe();
		}

		private bool CheckAlreadyBuild()
		{
			return false;
		}

		private bool CheckForUniqueBuildedItem()
		{
			return false;
		}

		private bool CheckForUniqueTools()
		{
			return false;
		}

		public void FocusOnButton(bool focus)
		{
			_view.FocusOnButton(focus);
		}

		/// <summary>
		/// Pairs a recipe key held as a string with an integer time for one study timer.
		/// </summary>
		public class StudyTimers
		{
			public string Receipt;
			public int Time;
		}

		/// <summary>
		/// Groups the popups this panel can open. The alert popup is opened with a string argument
		/// and the no-internet popup with none.
		/// </summary>
		public class Transitions
		{
			public readonly OpenSignal<AlertPopupManager, string> Alert;
			public readonly OpenSignal<NoInternetManager> NoInternet;
		}
	}
}
