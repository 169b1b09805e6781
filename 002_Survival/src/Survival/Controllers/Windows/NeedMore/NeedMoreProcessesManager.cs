/*
 * Drives the need-more-processes pop-up. The view's close and cancel buttons both close the window
 * and fire the back signal when one exists, while OK only closes it.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Construct.Replace.Signals;
using Survival.Controllers.Processes.Windows.BuyMore;
using Survival.Signals;
using Survival.Views;
using Survival.Views.UIView;
using UnityEngine;
using Zenject;

namespace Survival.Controllers.Windows.NeedMore
{
    public class NeedMoreProcessesManager : AbstractWindowManager, IPopUp
    {
        private readonly NeedMoreProcessesView _view;
        /// <summary>
        /// Protected so the derived manager can read the current and maximum process counts.
        /// </summary>
        protected readonly ProcessesManager _processes;

        private readonly OnBack _onBack;
        private readonly Transitions _transitions;
        private readonly UIBackpackView _backpackView;
        private readonly UIBankView _bankView;
        private readonly ReplaceSignals.Reset _reset;

        public override void Show()
        {
            base.Show();
        }


        public override void Listen()
        {
            base.Listen();
            _view.Listen(OnClose, OnClose, Ok);
        }

        public override void Unlisten()
        {
            _view.Unlisten();
        }

        private void OnClose()
        {
            Close();
            // Null-conditional, so a missing back signal only skips the notification.
            _onBack?.Fire();
        }

        public class Transitions
        {
            /// <summary>
            /// Signal typed to the buy-more window manager.
            /// </summary>
            public readonly OpenSignal<BuyMoreManager> Buy;
        }

        private void Ok()
        {
            Close();
        }
    }
}
