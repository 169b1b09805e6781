/*
 * Panel for an upgradable station: a result display, a progress display, an output grid that
 * blinks, a button that opens a new slot, and a premium view that covers the main one. Listen
 * subscribes to the grid deck's OnScaleAdd, wires the header, displays and buttons, and ends by
 * hiding the premium view. ContainerRegister makes changes in the first five player stacks refresh
 * the result slots and inventory changes refresh the input grid; Unlisten undoes the deck,
 * display, button and stack wiring. ShowPremiumPanel fades the body and header out before showing
 * the premium view, and HidePremiumPanel fades them back in. Nested plain holders (Part, Slot,
 * Video, Line, DriveRecipeSlot) carry texts, values and visibility for a controller to fill.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Survival.Widgets;
using Containers.Controllers;
using Containers.Models;
using DG.Tweening;
using InteractableInterface.StandartView;
using Survival.Controllers;
using Survival.Models;
using Survival.Scales.DataBase;
using Survival.Views.Panels;
using Survival.Widgets.UI.Button;
using Things.Models;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Survival.Views.UIPanels
{
    public class UIStationUpgradablePanel : UIStationAbstractPanel
    {
        [SerializeField]
		private UIDragContainerDisplay _gridOutput;
		[SerializeField]
		private UIUpgradableResultDisplay _resultDisplay;
		[SerializeField]
		private UIBonfireProgressContainerDisplay _progressDisplay;
		[SerializeField]
		private GameObject _choiseRecipe;
		[SerializeField]
		private GameObject _openNewSlot;
		[SerializeField]
		private Text _buttonText;
		[SerializeField]
		private InventoryFullHintsSelector _inventoryFullHints;
		[Header("Premium")]
		[SerializeField]
		private GameObject _mainPanel;
		[SerializeField]
		private GameObject _premiumPanel;
		[SerializeField] 
		private UISimpleButton _premium;
		[SerializeField]
		private Text _itemName;
		[SerializeField]
		private Text _panelDescription;
		[SerializeField]
		private Image _itemIcon;
		private bool _isDestroy = false;
		#region Unity
		
		protected override void Awake()
		{
			base.Awake();
		}

		private void OnDestroy()
		{
			_isDestroy = true;
		}
		#endregion
		
		#region Listen

		/// <summary>
		/// The name is a localization key for the header title.
		/// </summary>
		public void Listen(string name, Action<int> onCollect, Action onBack, Action onCook, Action<int> onBuy, Action<int> onFirstBuy, Action<int> onSpeedUp, Action onPremium)
		{
			Deck.OnScaleAdd += OnScaleAdd;
			
			Header.Listen(LocalizationManager.GetText(name), onBack);
			_resultDisplay.Listen(onCollect);
			_progressDisplay.Listen(onSpeedUp);
			
			
			// Clearing before adding keeps repeated Listen calls from stacking handlers; both buy
			// paths pass index 0.
			_openNewSlot.GetComponent<Button>().onClick.RemoveAllListeners();
			_openNewSlot.GetComponent<Button>().onClick.AddListener(() => onBuy(0));

			
			_openNewSlot.GetComponentInChildren<UISimpleButton>().Action = (x) => { onFirstBuy(0); };

			_premium.Action = x => onPremium();

			_choiseRecipe.GetComponent<Button>().onClick.RemoveAllListeners();

			// Only while the button label has text does a click on the recipe choice hide the
			// premium view; otherwise the click does nothing.
			if (_buttonText.text != "")
				_choiseRecipe.GetComponent<Button>().onClick.AddListener(() => HidePremiumPanel());
			else
				_choiseRecipe.GetComponent<Button>().onClick.AddListener(() => {}); 

			// _actionButton comes from the base panel and may be absent, so both steps are
			// guarded.
			if(_actionButton != null)
				_actionButton.GetComponent<Button>().onClick.RemoveAllListeners();

			if(_actionButton != null)
				_actionButton.GetComponent<Button>().onClick.AddListener(() => onCook());

			HidePremiumPanel();
		}
		
		public override void Unlisten()
		{
			Deck.OnScaleAdd -= OnScaleAdd;
			
			Header.Unlisten();
			_resultDisplay.Unlisten();
			_progressDisplay.Unlisten();

			_progressDisplay.ResetView();

			// Drops the same five stack subscriptions that ContainerRegister adds.
			for(int i = 0; i < 5; i++)
			{
				_globalContainer.GetStack(i).OnCount -= RefreshSlot;
				_globalContainer.GetStack(i).OnCondition -= RefreshSlot;
			}

			_openNewSlot.GetComponent<Button>().onClick.RemoveAllListeners();
			_openNewSlot.GetComponentInChildren<UISimpleButton>().Action = null;
			_premium.Action = null;

			if(_actionButton != null)
				_actionButton.GetComponent<Button>().onClick.RemoveAllListeners();
		}

		public override void ContainerRegister()
		{
			// Count or condition changes in each of the first five player stacks call RefreshSlot
			// with the stack's index and new value.
			for (int i = 0; i < 5; i++)
			{
				_globalContainer.GetStack(i).OnCount += RefreshSlot;
				_globalContainer.GetStack(i).OnCondition += RefreshSlot;
			}
			
			// Inventory changes rebuild the input grid, if one exists.
			_inventoryContainer.OnCount += RefreshInputs;
			_inventoryContainer.OnCondition += RefreshInputs;
		}

		public void ShowPremiumPanel(string itemName, string itemIcon, string panelDescription)
		{

			// From here on, stack events no longer refresh the result slots.
			for(int i = 0; i < 5; i++)
			{
				_globalContainer.GetStack(i).OnCount -= RefreshSlot;
				_globalContainer.GetStack(i).OnCondition -= RefreshSlot;
			}
			
			// Stops running tweens, such as a fade-in started by HidePremiumPanel, so they can't
			// fight the fade-out.
			_body.DOKill();
			_header.DOKill();
			
			var canvasGroup = Body.GetComponent<UICanvasGroup>();
			canvasGroup.Fade(0, 0.2f);
			Header.GetComponent<UICanvasGroup>().Fade(0, 0.2f);
			// The icon is loaded by its Resources path; the name and description arrive as
			// localization keys.
			_itemIcon.sprite = Resources.Load<Sprite>(itemIcon);
			_itemName.text = LocalizationManager.GetText(itemName);
			_panelDescription.text = LocalizationManager.GetText(panelDescription);

			// The premium view appears once the 0.2 s fade-out has finished.
			this.Timer(0.2f, () => {
				_premiumPanel.SetActive(true);
			});
		}
		
		public void HidePremiumPanel()
		{
			_mainPanel.SetActive(true);
			_premiumPanel.SetActive(false);
			// The fade back to full opacity starts after a 1 s delay and lasts 0.2 s.
			1.0f.Timer(() => {
					_body.DOFade(1, 0.2f);
					_header.DOFade(1, 0.2f);
				});
		}
		
		#endregion

		#region Actions

		public void ShowHint(int index, string text, string icon)
		{
			_inventoryFullHints.Activate(index, text, icon);
		}

		public void SetRecipe(StationRecipe recipe, StackContainer container, string buttonText, int timer, List<WindowView> effects)
		{
			_resultDisplay.SetContainer(container);
			_resultDisplay.UnactivateBlink();
			_resultDisplay.ActivateSlot(true);
			_resultDisplay.ResetCondition();
			// The result display shows the asset of the recipe's first input.
			_resultDisplay.SetRecipe(recipe.GetInput(0).Asset, effects);
			_resultDisplay.SetHiFi(recipe.IsHiFi);
			
			// Blinks as many output cells as the player's deck has.
			_gridOutput.StartBlink(Global.Get<IGlobalGridController>().Deck.CellsCount);
			// The recipe time is divided by 1000 and truncated, so 90500 shows as "90".
			_progressDisplay.SetView("craft_window/progress_bar", recipe.Tag, timer, ((int)(recipe.Time / 1000f)).ToString());
			SetRecipeTimer(5);
			_buttonText.text = LocalizationManager.GetText(buttonText);
		}

		private void SetRecipeTimer(int timer)
		{
		}

		private string GetTime(int time)
		{
			var seconds = time - (int)(time / 60f) * 60;
			var minutes = time / 60;

			return $"{minutes.ToString("00")}:{seconds.ToString("00")}";
		}

		public void ResetRecipe()
		{
			_resultDisplay.ResetRecipe();
			_resultDisplay.ActivateSlot(false);
			// The label goes back to a fixed localization key.
			_buttonText.text = LocalizationManager.GetText("craftManager_btn_Scale.Get");
		}

		public void ShowOpenNewSlot()
		{
			_openNewSlot.gameObject.SetActive(true);
		}

		public void SetTimer(int index, int time)
		{
			_progressDisplay.SetTimer(index, time);
		}

		public void ResetItem(int index)
		{
			_resultDisplay.ResetItem(index);
		}

		public void SetItem(int index, Item sprite, int count, string buttonText)
		{
			_resultDisplay.SetItem(index, sprite, count);
			_buttonText.text = LocalizationManager.GetText(buttonText);
		}

		public void RefreshSlot(int index, int condition)
		{
			_resultDisplay.RefreshSlot(index, condition);
		}

		public void SetCostBuyCells(int buyCost, bool firstBuy)
		{

			// The cost is buyCost times the price component found under the slot button, inactive
			// ones included: 3 × 10 = 30.
			int calcCost = buyCost * (_openNewSlot.GetComponentInChildren<Acme.ScriptableData.Data.game.price>(true) as Acme.ScriptableData.Data.game.price).price;

			// A first purchase shows the cost on the button; otherwise a click also hides the
			// button through BuyMaterial, next to the onBuy(0) handler added in Listen.
			if(firstBuy)
				_openNewSlot.GetComponentInChildren<UISimpleButton>().Cost = calcCost;
			else
				_openNewSlot.GetComponent<Button>().onClick.AddListener(BuyMaterial);
		}

		public void SetBlink(int index, bool cond)
		{
			_resultDisplay.SetBlink(index, cond);
		}
		
		public void ActivateSlot(int index, bool cond)
		{
			_resultDisplay.ActivateSlot(index, cond);
		}
		
		public void FocusButton(bool flashing)
		{
			_progressDisplay.FocusButton(flashing);
		}
		
		public void ShowInventoryFull(int index)
		{
			_inventoryFullHints.Activate(index);
		}
		
		#endregion

		#region Parts

		/// <summary>
		/// The station kind the panel serves; its header, body and their fades.
		/// </summary>
		[SerializeField] private string _type = "ingredient_mixer";
		[SerializeField] private UIPanelHeader _headerView;
		[SerializeField] private CanvasGroup _body;
		[SerializeField] private CanvasGroup _header;
		[Zenject.Inject] private Survival.Drag.PlayerBackpacks.PlayerBackpacksManager _backpacks;

		/// <summary>
		/// Type, Uid and UID all return _type.
		/// </summary>
		public string Type => _type;
		public override string Uid => _type;
		public string UID => Uid;
		public UIPanelHeader Header => _headerView;
		public CanvasGroup Body => _body;
		private Acme.Localization.Controllers.LocalizationManager LocalizationManager => Acme.Localization.Controllers.LocalizationManager.Instance;

		/// <summary>
		/// The player's grid the station shares (its deck), its stacks and the inventory's.
		/// </summary>
		private GridDeck Deck => Global.Get<IGlobalGridController>()?.Deck ?? _deck;
		/// <summary>
		/// Used when no grid controller is registered or it has no deck.
		/// </summary>
		private readonly GridDeck _deck = new GridDeck();
		/// <summary>
		/// Both properties return the backpack manager's PlayerContainer, so stack and inventory
		/// events come from the same container.
		/// </summary>
		private StackContainer _globalContainer => _backpacks.PlayerContainer;
		private StackContainer _inventoryContainer => _backpacks.PlayerContainer;

		/// <summary>
		/// A cell added to the player's grid blinks among the output's.
		/// </summary>
		private void OnScaleAdd(int count) => _gridOutput.StartBlink(count);

		/// <summary>
		/// _gridInput comes from the base panel and may be absent.
		/// </summary>
		private void RefreshInputs(int index, int count) => _gridInput?.Refresh();

		/// <summary>
		/// A bought slot's button goes.
		/// </summary>
		private void BuyMaterial() => _openNewSlot.SetActive(false);

		/// <summary>
		/// What the manager sets: the texts, the cost, the recipe, the three slots with their jobs,
		/// the markers shown or hidden.
		/// </summary>
		public readonly Part BuyText = new Part(), BuyConstructText = new Part(), ComeBack = new Part(), AdvertisementText = new Part(), PanelSwitch = new Part(),
			Flashing = new Part(), Reborn = new Part(), Buy = new Part(), BuyingCost = new Part(), RecipeText = new Part(), RecipeImage = new Part(),
			RecipeRewardStatistics = new Part(), RecipeRewardCount = new Part(), RecipeRewardMaxCount = new Part();
		/// <summary>
		/// The panel always holds exactly three slots.
		/// </summary>
		public readonly Slot[] Slots = { new Slot(), new Slot(), new Slot() };
		/// <summary>
		/// Each read builds a new Video around the injected advertising service.
		/// </summary>
		public Video Promotion => new Video { Advertise = _advertise };
		[Zenject.Inject] private DefaultNamespace.AdvertiseShow _advertise;
		public readonly Slot RecipeLibrary = new Slot();
		public GameObject NextView => _openNewSlot;
		/// <summary>
		/// Built on first read as three child objects, each with a Text and a UISimpleButton.
		/// </summary>
		public DriveRecipeSlot[] DriveRecipeSlots => _driveRecipeSlots ??= new[] { Drive(0), Drive(1), Drive(2) };
		private DriveRecipeSlot[] _driveRecipeSlots;

		private DriveRecipeSlot Drive(int index)
		{
			// Passing false to SetParent keeps the child's local transform unchanged under the
			// panel.
			var slot = new GameObject("DriveRecipeSlot" + index).AddComponent<DriveRecipeSlot>();
			slot.transform.SetParent(transform, false);
			slot.Index = index;
			slot._labelText = slot.gameObject.AddComponent<Text>();
			slot.BuyButton = slot.gameObject.AddComponent<UISimpleButton>();
			return slot;
		}

		/// <summary>
		/// The things next to be built (the last group added) show in the first slot's collect part.
		/// </summary>
		public void UpdateNextConstruct(Survival.Controllers.ItemsForAdd items) => Slots[0].Collect.SetText(items?.Count ?? 0);

		/// <summary>
		/// The premium parts show to a player without the subscription.
		/// </summary>
		public Visibility PremiumVisibility() => SubscriptionManager.IsPremium ? Visibility.Hide : Visibility.Show;

		/// <summary>
		/// A plain holder with no events: setters only store values for whatever reads them.
		/// </summary>
		public class Part
		{
			public string Text;
			public int Value;
			public Sprite Source;
			public Visibility Visibility;
			public bool Enable;
			public int Limit;
			public int Active;

			public void SetText(string text) => Text = text;

			/// <summary>
			/// Stores the number and its text together: SetText(7) gives Value 7 and Text "7".
			/// </summary>
			public void SetText(int value) => Text = (Value = value).ToString();

			public void SetLocalization(string text) => Text = text;

			public void Show() => Visibility = Visibility.Show;

			public void Hide() => Visibility = Visibility.Hide;

			/// <summary>
			/// Same rule as PremiumVisibility: hidden for premium players, shown otherwise.
			/// </summary>
			public void RefreshSub() => Visibility = SubscriptionManager.IsPremium ? Visibility.Hide : Visibility.Show;

			public void SetActiveZero() => Active = 0;

			/// <summary>
			/// Clears only the text and number; visibility, Enable, Limit and Active keep their
			/// values.
			/// </summary>
			public void Reset()
			{
				Text = null;
				Value = 0;
			}
		}

		/// <summary>
		/// A slot: whether it is bought (extended), its job's state (1 at work), start (ms) and time
		/// (seconds), its speed-up, wait marker and collect part, the place its video is shown from,
		/// the stacks it lines up.
		/// </summary>
		public class Slot
		{
			public bool Extended;
			public LongEntry Progress = new LongEntry(), Duration = new LongEntry(), Recipe = new LongEntry(), Item = new LongEntry();
			public readonly Part SpeedUp = new Part(), Wait = new Part(), Collect = new Part();
			/// <summary>
			/// Default hint key; the video placement in Video uses the same string.
			/// </summary>
			public string Hint = "station_upgradable_speed_up";
			public readonly Line Cavalcade = new Line();

			/// <summary>
			/// Unhooking a slot only hides its wait marker.
			/// </summary>
			public void Unlisten() => Wait.Hide();
		}

		/// <summary>
		/// The promotion: a video, watched to its end, grants what it promised.
		/// </summary>
		public class Video
		{
			public DefaultNamespace.AdvertiseShow Advertise;

			/// <summary>
			/// onEnd runs only on a Success result; any other result does nothing.
			/// </summary>
			public void Show(Action onEnd) => Advertise.ShowVideo("station_upgradable_speed_up", result =>
			{
				if (result == Advertising.Enums.Result.Success)
					onEnd();
			});
		}

		/// <summary>
		/// Stacks in a line, as many as it holds.
		/// </summary>
		public class Line : StackContainer.Grid<LongEntry>
		{
			/// <summary>
			/// Insertions fail once the line holds this many cells.
			/// </summary>
			public int Size = 3;

			/// <summary>
			/// A null stack returns false; otherwise the result is whether Cells.Remove found it.
			/// </summary>
			public bool Remove(LongEntry stack, Acme.Gui.Controllers.WindowsController windows) => stack != null && Cells.Remove(stack);

			public bool Prepend(int count, LongEntry stack, Acme.Gui.Controllers.WindowsController windows)
			{
				if (Length >= Size)
					return false;
				// The new cell goes first, copying the stack's item with the given count.
				Cells.Insert(0, new LongEntry { Item = stack.Item, Count = count });
				return true;
			}

			public bool TryAppend(int count, Acme.Gui.Controllers.WindowsController windows)
			{
				if (Length >= Size)
					return false;
				// The new cell copies the last cell's item, or none on an empty line: [A×2] after
				// TryAppend(5) becomes [A×2, A×5].
				Cells.Add(new LongEntry { Item = Cells.Count > 0 ? Cells[^1].Item : null, Count = count });
				return true;
			}
		}

		/// <summary>
		/// A slot's running job: its countdown label, what it makes, its speed-up and buy actions.
		/// </summary>
		public class DriveRecipeSlot : MonoBehaviour
		{
			public Text _labelText;
			public string _labelTextFormat = @"hh\:mm\:ss";
			public int Index;
			public bool Freeze;
			public long Duration, CurrentTime, seconds;
			public int SpeedUpCost;
			public Action OnSpeedUp, OnComplete;
			public LongEntry UsedItem;
			public UISimpleButton BuyButton;

			/// <summary>
			/// A slot counts as running only with an item and a positive duration.
			/// </summary>
			public bool IsActive() => UsedItem != null && Duration > 0;

			/// <summary>
			/// Index, Freeze, SpeedUpCost and seconds survive a reset; the buy button's listener is
			/// removed.
			/// </summary>
			public void Reset()
			{
				UsedItem = null;
				Duration = CurrentTime = 0;
				OnSpeedUp = OnComplete = null;
				BuyButton.Unlisten();
			}

			/// <summary>
			/// The slot's buy button, pressed, runs the purchase.
			/// </summary>
			public void BuyForMoney(Action onBuy) => BuyButton.Listen(onBuy);
		}

		#endregion
	}
	
}
