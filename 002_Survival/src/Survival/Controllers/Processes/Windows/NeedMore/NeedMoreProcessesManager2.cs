/*
 * Keeps the need-more window's count of running processes current. Show marks the window as shown
 * and writes count/max to the view. After that, each Step while shown reads the current count from
 * the shared processes manager and rewrites the label.
 */
using Acme.Localization.Controllers;
using Acme.Utils;
using Spreadsheets.Stepables;
using Survival.Controllers.Processes;
using Survival.Controllers.Processes.Windows.UnblockProcessesWindow;
using Survival.Controllers.Windows.NeedMore;
using UnityEngine;
using Zenject;

namespace Survival.Controllers.Processes.Windows.NeedMore
{
    public class NeedMoreProcessesManager2 : NeedMoreProcessesManager,IStepable
    {
        private readonly LocalizationManager _localization;
        private readonly GameTimer _gameTimer;
        /// <summary>
        /// Separate from the base class's private view field, so the overrides here act only on
        /// this one.
        /// </summary>
        private readonly NeedMoreProcessesView _view;
        private bool _isShow;
        private int _amountTimers;

        /// <summary>
        /// Replaces the base Unlisten without calling it, and guards against a missing view.
        /// </summary>
        public override void Unlisten()
        {
            if (_view != null)
            {
                _view.Unlisten();
            }
        }

        public override void Show()
        {
            base.Show();
            _isShow = true;;
            
            if (_view != null)
            {
                // On the first Show, _amountTimers is still 0 until a Step runs, so the label
                // reads 0/max at first.
                _view.SetParameters(_amountTimers,_processes.GetMax());
            }
        }

        private string[] GetStringHours()
        {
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

        public bool IsPaused { get; private set; }
        /// <summary>
        /// While shown, the count follows the running processes.
        /// </summary>
        public void Step()
        {
            // Does nothing until Show has set _isShow, or when no view was provided.
            if (!_isShow || _view == null)
                return;
            _amountTimers = _processes.GetCurrent();
            _view.SetParameters(_amountTimers, _processes.GetMax());
        }
    }
}
