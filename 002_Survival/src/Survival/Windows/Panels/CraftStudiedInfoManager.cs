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
			get { return null; }
		}

		public Recipe Recipe
		{
			get { return null; }
			set { }
		}

		public void Attach(Transform parent)
		{
		}

		public void Detach()
		{
		}

		public void Listen()
		{
		}

		public void Unlisten()
		{
		}

		private StackContainer GetContainer()
		{
			return null;
		}

		public bool IsPaused
		{
			get { return false; }
		}

		public void Step()
		{
		}

		/// <summary>
		/// The parameterless overload is separate from SetStudyInProgress(bool) below, so renaming
		/// or removing either one changes which overload callers bind to.
		/// </summary>
		private void SetStudyInProgress()
		{
		}

		private void SetRecipe(Recipe recipe)
		{
		}

		private bool IsTutorialFreeBuild(string uid)
		{
			return false;
		}

		private void OnSpeedUpForVideo()
		{
		}

		private void OnVideoShow(Result result)
		{
		}

		private void OnSpeedUpForGold()
		{
		}

		private void OnCraft()
		{
		}

		private void OnEnoughIngridients()
		{
		}

		private void OnNoSpace(ItemsForAdd items)
		{
		}

		private int Count()
		{
			return 0;
		}

		private void OnBuildSuccess()
		{
		}

		private void AddExp(RecipeClass kind)
		{
		}

		private void CheckStatusStorage(string uid)
		{
		}

		private void OnCraftSuccess()
		{
		}

		private void RemoveIngridients()
		{
		}

		private void OnNotEnoughLevel()
		{
		}

		private void OnStudy()
		{
		}

		/// <summary>
		/// Hands out the study-timer record declared at the end of this class.
		/// </summary>
		public StudyTimers GetStudyTimer()
		{
			return null;
		}

		private void Refresh()
		{
		}

		private void SetStudyInProgress(bool cond)
		{
		}

		private void OnStudyComplete()
		{
		}

		private void SendRecipeCraftAnalytics()
		{
		}

		private void CheckStudyInProgress()
		{
		}

		private void UnlockRecipe()
		{
		}

		private void ResetRecipe()
		{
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
