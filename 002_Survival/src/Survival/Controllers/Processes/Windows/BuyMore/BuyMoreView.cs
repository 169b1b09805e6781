/*
 * The buy-more window's view. It fills two parallel sets of four duration labels from one time
 * array, and sets four button costs when they are given. Each button is mapped to a fixed index so
 * the manager learns which slot was chosen. Unlisten clears every listener that Listen adds.
 * Localized unit labels are fetched again from the injected localization manager for every label
 * filled.
 */
using System;
using Acme.Gui.Interfaces;
using Acme.Localization.Controllers;
using Acme.Utils;
using Survival.Controllers.Windows;
using Survival.Controllers.Windows.NeedMore;
using Survival.Views;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Controllers.Processes.Windows.BuyMore
{
    public class BuyMoreView : SlidingWindowPrefab, IPopUp
    {
        [Inject] private LocalizationManager _localization;
        [SerializeField] BuyMorePrintTime[] _printTime1;
        [SerializeField] BuyMorePrintTime[] _printTime2;
        [SerializeField] BuyMoreButton[] _buttons;
        [SerializeField] UISimpleButton _close;

        /// <summary>
        /// Needs at least four times and four entries in each label array; entry i of both sets
        /// shows time[i] seconds.
        /// </summary>
        public void SetTimers(int[] time)
        {
            _printTime1[0].Set(time[0],GetStringHours(),GetStringDays());
            _printTime1[1].Set(time[1],GetStringHours(),GetStringDays());
            _printTime1[2].Set(time[2],GetStringHours(),GetStringDays());
            _printTime1[3].Set(time[3],GetStringHours(),GetStringDays());
            
            _printTime2[0].Set(time[0],GetStringHours(),GetStringDays());
            _printTime2[1].Set(time[1],GetStringHours(),GetStringDays());
            _printTime2[2].Set(time[2],GetStringHours(),GetStringDays());
            _printTime2[3].Set(time[3],GetStringHours(),GetStringDays());
        }
        
        /// <summary>
        /// Costs are applied only when the array holds at least four values. A null or shorter
        /// array leaves the cost labels as they are, but the click handlers are still attached.
        /// </summary>
        public void Listen(Action<int> onClick, Action onClose,int[] _costs)
        {
            if (_costs != null && _costs.Length >= 4)
            {
                _buttons[0].Set(_costs[0]);
                _buttons[1].Set(_costs[1]);
                _buttons[2].Set(_costs[2]);
                _buttons[3].Set(_costs[3]);
            }
            _close.AddListenerHandler(() =>
            {
                onClose();
            });
            
            // Each lambda captures a constant, so button 2 always reports index 2, whatever order
            // the clicks come in.
            _buttons[0].AddListenerHandler(() => onClick(0));
            _buttons[1].AddListenerHandler(() => onClick(1));
            _buttons[2].AddListenerHandler(() => onClick(2));
            _buttons[3].AddListenerHandler(() => onClick(3));
        }

        public override void Unlisten()
        {
            _buttons[0].RemoveAllListeners();
            _buttons[1].RemoveAllListeners();
            _buttons[2].RemoveAllListeners();
            _buttons[3].RemoveAllListeners();
            _close.RemoveAllListeners();
        }

        private string[] GetStringHours()
        {
            // Order matters: BuyMorePrintTime reads entries 0, 3 and 4 of this array by position.
            return new string[] {
                _localization.GetValueByKey(UIText.H1),
                _localization.GetValueByKey(UIText.H2),
                _localization.GetValueByKey(UIText.H3),
                _localization.GetValueByKey(UIText.H4),
                _localization.GetValueByKey(UIText.H5)
            };
        }
        
        private string[] GetStringDays()
        {
            return new string[] {
                _localization.GetValueByKey(UIText.D1),
                _localization.GetValueByKey(UIText.D2),
                _localization.GetValueByKey(UIText.D3),
                _localization.GetValueByKey(UIText.D4),
                _localization.GetValueByKey(UIText.D5)
            };
        }
    }
}
