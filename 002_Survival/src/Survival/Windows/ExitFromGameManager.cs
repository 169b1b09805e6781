/*
 * Runs the exit-from-game pop-up: its close and back buttons both handle the back signal, and only
 * the back button also hides the pop-up and records a continue-in-game event.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Survival.Controllers;
using Survival.Views.UIView;
using UnityEngine;

namespace Survival.Windows
{
    public class ExitFromGameManager : AbstractWindowManager, IPopUp
    {
        private readonly UIExitFromGameView _view;
        private readonly PlayerManager _playerManager;
        private readonly OnBack _onBack;

        public override void Listen()
        {
            base.Listen();

            _view.SubscribeCloseButton(OnClose);
            _view.SubscribeBackButton(OnBack);
        }

        /// <summary>
        /// Adds nothing to base.Show.
        /// </summary>
        public override void Show()
        {
            base.Show();
        }

        private void OnClose()
        {
            _onBack.Handle();
        }

        private void OnBack()
        {
            _onBack.Handle();
            Hide();
            UiAnalytics.Instance.Send("UiContinueInGame");
        }
    }
}
