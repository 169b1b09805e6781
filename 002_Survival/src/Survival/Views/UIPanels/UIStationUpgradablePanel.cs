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
		/// Wires every control of the panel; pair each call with Unlisten, since the scale event
		/// subscription is added again on every call.
		/// </summary>
		public void Listen(string name, Action<int> onCollect, Action onBack, Action onCook, Action<int> onBuy, Action<int> onFirstBuy, Action<int> onSpeedUp, Action onPremium)
		{
			Deck.OnScaleAdd += OnScaleAdd;
			
			Header.Listen(LocalizationManager.GetText(name), onBack);
			_resultDisplay.Listen(onCollect);
			_progressDisplay.Listen(onSpeedUp);
			
			
			// Existing click handlers are cleared first so reopening the panel does not stack
			// several buy callbacks on one button.
			_openNewSlot.GetComponent<Button>().onClick.RemoveAllListeners();
			_openNewSlot.GetComponent<Button>().onClick.AddListener(() => onBuy(0));

			
			_openNewSlot.GetComponentInChildren<UISimpleButton>().Action = (x) => { onFirstBuy(0); };

			_premium.Action = x => onPremium();

			_choiseRecipe.GetComponent<Button>().onClick.RemoveAllListeners();

			// The recipe button only hides the premium panel once a button label has been set;
			// with an empty label its click does nothing.
			if (_buttonText.text != "")
				_choiseRecipe.GetComponent<Button>().onClick.AddListener(() => HidePremiumPanel());
			else
				_choiseRecipe.GetComponent<Button>().onClick.AddListener(() => {}); 

			if(_actionButton != null)
				_actionButton.GetComponent<Button>().onClick.RemoveAllListeners();

			if(_actionButton != null)
				_actionButton.GetComponent<Button>().onClick.AddListener(() => onCook());

			// Listening always starts with the premium panel hidden and the main panel shown, then
			// fades the body and header back in after one second.
			HidePremiumPanel();
		}
		
		public override void Unlisten()
		{
			Deck.OnScaleAdd -= OnScaleAdd;
			
			Header.Unlisten();
			_resultDisplay.Unlisten();
			_progressDisplay.Unlisten();

			_progressDisplay.ResetView();

			// The loop covers the first five global stacks, matching the five stacks subscribed in
			// ContainerRegister.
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
			// Subscribes the first five global stacks; Unlisten and ShowPremiumPanel remove these
			// same five handlers.
			for (int i = 0; i < 5; i++)
			{
				_globalContainer.GetStack(i).OnCount += RefreshSlot;
				_globalContainer.GetStack(i).OnCondition += RefreshSlot;
			}
			
			_inventoryContainer.OnCount += RefreshInputs;
			_inventoryContainer.OnCondition += RefreshInputs;
		}

		/// <summary>
		/// Unsubscribes slot refreshes while the premium offer is shown, stops running tweens so
		/// the fades are not overridden, and activates the premium panel only after the 0.2 second
		/// fade ends.
		/// </summary>
		public void ShowPremiumPanel(string itemName, string itemIcon, string panelDescription)
		{

			for(int i = 0; i < 5; i++)
			{
				_globalContainer.GetStack(i).OnCount -= RefreshSlot;
				_globalContainer.GetStack(i).OnCondition -= RefreshSlot;
			}
			
			_body.DOKill();
			_header.DOKill();
			
			var canvasGroup = Body.GetComponent<UICanvasGroup>();
			canvasGroup.Fade(0, 0.2f);
			Header.GetComponent<UICanvasGroup>().Fade(0, 0.2f);
			_itemIcon.sprite = Resources.Load<Sprite>(itemIcon);
			_itemName.text = LocalizationManager.GetText(itemName);
			_panelDescription.text = LocalizationManager.GetText(panelDescription);

			this.Timer(0.2f, () => {
				_premiumPanel.SetActive(true);
			});
		}
		
		public void HidePremiumPanel()
		{
			_mainPanel.SetActive(true);
			_premiumPanel.SetActive(false);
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
			_resultDisplay.SetRecipe(recipe.GetInput(0).Asset, effects);
			_resultDisplay.SetHiFi(recipe.IsHiFi);
			
			_gridOutput.StartBlink(Global.Get<IGlobalGridController>().Deck.CellsCount);
			// Recipe time is divided by 1000, so it is taken as milliseconds; 90500 is shown as
			// "90".
			_progressDisplay.SetView("craft_window/progress_bar", recipe.Tag, timer, ((int)(recipe.Time / 1000f)).ToString());
			SetRecipeTimer(5);
			_buttonText.text = LocalizationManager.GetText(buttonText);
		}

		private void SetRecipeTimer(int timer)
		{
		}

		/// <summary>
		/// Formats seconds as mm:ss; 125 gives "02:05".
		/// </summary>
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

		/// <summary>
		/// Cost is buyCost times the price component under the slot button; a price of 10 and
		/// buyCost 3 gives 30.
		/// </summary>
		public void SetCostBuyCells(int buyCost, bool firstBuy)
		{

			int calcCost = buyCost * (_openNewSlot.GetComponentInChildren<Acme.ScriptableData.Data.game.price>(true) as Acme.ScriptableData.Data.game.price).price;

			// A first purchase only sets the displayed cost; otherwise BuyMaterial is added to the
			// click event without removing earlier ones.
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
	}
	
}
