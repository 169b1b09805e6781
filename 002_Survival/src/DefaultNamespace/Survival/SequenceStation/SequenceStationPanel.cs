/*
 * Station window view that a controller drives through plain setters and wires back through
 * Listen. Input is mapped to integer indices: take buttons and ordinary slots pass their list
 * position, and the main slot passes -2, which ShowHintTakeItem reads back to route a hint to the
 * main slot. The recipe area shows ingredients, result, effects and a formatted duration, and
 * ResetRecipe and ShowBackButton toggle the not-selected placeholder against it. Slot contents
 * arrive as per-slot data lists, with null entries hiding a slot.
 */
using System;
using System.Collections.Generic;
using Containers.Controllers;
using DefaultNamespace;
using Survival.Models;
using Survival.Views.Panels;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Button.Interfaces;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.Survival.SequenceStation
{
    public class SequenceStationPanel : UIStationAbstractPanel
    {
        [SerializeField, Header("Controllers")]
        private UIUpgradableResultDisplay _resultDisplay;
        [SerializeField] private UISimpleButton _recipeBackButton;
        
        
        [SerializeField, Header("Views")]
        private GameObject _recipeNotSelectedPanel;

        [SerializeField, Header("Main slot")] 
        private SequenceStationMainSlot _mainSlot;

        [SerializeField] private List<SequenceStationOrdinarySlot> _ordinarySlots;

        [SerializeField, Header("Buttons")]
        private List<UISwitchButton2> _takeButtons;

        [SerializeField] private UISimpleButton _cookButton;
        [SerializeField] private GameObject _hintEndSlots;

        [SerializeField]
        private InteractableInterface.StandartView.InteractableComponent _interactableTake;
        
        [SerializeField, Header("UI")]
        private List<InventoryFullHint> _inventoryFullHints;
        
        private UISwitchButton2 _speedUpButton;

        
        public void Listen(Action onStartCook, Action onBuyCell, Action onSpeedUp,Action<int> onTake, Action<int> onCancelCell, Action onResetRecipe)
        {
            _cookButton.onClick = onStartCook;

            ListenTakeButtons(onTake);

            ListenCells(onBuyCell, onCancelCell);

            _recipeBackButton.onClick = onResetRecipe;
            
            _speedUpButton.onClick = onSpeedUp;
        }

        private void ListenTakeButtons(Action<int> onTake)
        {
            for (var i = 0; i < _takeButtons.Count; i++)
            {
                // Copy of the loop counter so each closure keeps its own index rather than the
                // single shared counter, which would end at Count.
                var index = i;
                // With a null onTake the ?. skips the call, so clicks then do nothing.
                _takeButtons[i].onClick = () => onTake?.Invoke(index);
            }
        }

        private void ListenCells(Action onBuyCell, Action<int> onCellClick)
        {
            // -2 marks the main slot in the shared cell callback, since ordinary slots pass 0 and
            // up.
            _mainSlot.onClick = () => onCellClick(-2);
            
            
            for (var i = 0; i < _ordinarySlots.Count; i++)
            {
                _ordinarySlots[i].Listen(i, onBuyCell, onCellClick);
            }
        }
        
        public void SetRecipe(StationRecipe recipe, StackContainer container, int timer,  List<global::Survival.Scales.DataBase.WindowView> effects)
        {
            _resultDisplay.gameObject.SetActive(true);
            // Ingredients and result are both shown against the same container.
            _resultDisplay.ShowIngredientAll(recipe.Consume, container);
            _resultDisplay.ShowResult(recipe.Result, container);
            _resultDisplay.ShowHarm(effects);
            SetRecipeTimer(timer);

        }

        public void ResetRecipe()
        {
            _recipeNotSelectedPanel.SetActive(true);
            
            _resultDisplay.gameObject.SetActive(false);
        }
        
        private void SetRecipeTimer(int timer)
        {
            // The recipe duration is shown in the description text, formatted by GetTime.
            _resultDisplay.ClickFiatDescriptionText(GetTime(timer), true);
        }

        public void ShowBackButton(bool isShow)
        {
            _recipeBackButton.gameObject.SetActive(isShow);

            _recipeNotSelectedPanel.SetActive(!isShow);
        }
        
        private string GetTime(int time)
        {
            // Starts from tick zero and adds the seconds, so the hour wraps at 24 and whole days
            // drop out: 3725 gives "1:02:05", 90000 gives "1:00:00". A negative time throws
            // ArgumentOutOfRangeException.
            var date = new DateTime(0, 0).AddSeconds(time);

            return $"{date.Hour}:{date.Minute:D2}:{date.Second:D2}";
        }

        public void SetSpeedUpButton(bool isEnable, bool isGreen)
        {
            // Interactivity and visibility both follow isEnable; isGreen only picks the look.
            _speedUpButton.IsEnabled = isEnable;
            _speedUpButton.gameObject.SetActive(isEnable);
            _speedUpButton.GreenButton = isGreen;
        }

        public void SetOrdinarySlots( List<SequenceStationOrdinarySlotData> data)
        {
            // The loop runs over the views, so data needs at least as many entries as there are
            // slot views, or indexing throws; a null entry hides its view.
            for (var i = 0; i < _ordinarySlots.Count; i++)
            {
                var view = _ordinarySlots[i];

                if (data[i] is null)
                {
                    view.gameObject.SetActive(false);
                    continue;
                }

                var slot = data[i];
                view.gameObject.SetActive(true);
                view.SetCell(slot.Icon, slot.Count);
                view.SetState(slot.State);
            }
        }
        
        public void EnableHints(bool isEnable)
        {
            _ordinarySlots.ForEach(slot => slot.EnableHint(isEnable));
        }

        /// <summary>
        /// When disabling, icon and quantity are ignored and the cell keeps its old contents.
        /// </summary>
        public void EnabledMainSlot(bool isEnable, string icon = null, int quantity = 0)
        {
            _mainSlot.EnableCell(isEnable);
            
            if(isEnable)
                _mainSlot.SetCell(icon, quantity);
            
        }

        public void SetMainSlotTimer(string time)
        {
            _mainSlot.SetTimer(time);
        }

        public void SetMainSlotReady(bool isReady)
        {
            _mainSlot.SetReady(isReady);
        }

        public void ShowInventoryFull(int index)
        {
            _inventoryFullHints[index].AnimatedShow(index);

            // The end-of-show callback is replaced on every call; when the hint reports its show
            // has ended, the take interactable switches to that hint's interactable.
            _inventoryFullHints[index].OnEndShow = () => _interactableTake.CurrentInteractable = _inventoryFullHints[index].Interactable;
        }

        public void SetStationNameForInteractable(string stationName)
        {
            // true includes inactive children, so zones hidden right now still get the title.
            var interactables = GetComponentsInChildren<InteractableInterface.StandartView.InteractableZone>(true);

            foreach (var inter in interactables)
            {
                inter.IndicationSettings.WorldUiSettings.TitleText = stationName;
            }
        }

        public void ShowHintTakeItem(int index, string icon, int quantity)
        {
            // -2 is the main slot's index from ListenCells; any other value indexes the ordinary
            // slots.
            if (index == -2)
                _mainSlot.ShowHintTakeItem(icon, quantity);
            else
                _ordinarySlots[index].ShowHintTakeItem(icon, quantity);
        }

        public void EnableHintEndSlots(bool isEnable)
        {
            _hintEndSlots.SetActive(isEnable);
        }

        public void EnabledTakeButton(int index, bool isEnabled)
        {
            _takeButtons[index].gameObject.SetActive(isEnabled);
        }

        /// <summary>
        /// Unlike EnabledTakeButton, this keeps the button visible and only toggles whether it is
        /// enabled.
        /// </summary>
        public void ChangeStateTakeButton(int index, bool isEnabled)
        {
            _takeButtons[index].IsEnabled = isEnabled;
        }
    }
}
