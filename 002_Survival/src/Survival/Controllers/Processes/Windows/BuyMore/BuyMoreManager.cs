/*
 * Runs the buy-more pop-up. A click on one of the view's buttons stores that button's index and
 * asks for a video. Only a Finished result adds that slot through the processes manager and closes
 * the window.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Advertising.Enums;
using DefaultNamespace;

namespace Survival.Controllers.Processes.Windows.BuyMore
{
    public class BuyMoreManager : AbstractWindowManager, IPopUp
    {
        private readonly BuyMoreView _view;
       private readonly ProcessesManager _processesManager;
        private readonly OnBack _back;
        private readonly AdvertiseShow _advertise;

        /// <summary>
        /// Shared between OnClick and the video callback; a second click before the callback
        /// arrives replaces the stored index.
        /// </summary>
        private int _advertiseIndex;

        public override void Listen()
        {
            base.Listen();
            
            // With an empty cost array the view skips setting button costs, because it needs at
            // least four values.
            _view.Listen(OnClick, OnClose,Array.Empty<int>());
        }

        private void OnClose()
        {
            Close();
        }

        /// <summary>
        /// Stores the chosen index and asks for the video. The slot is added later, when the video
        /// result arrives.
        /// </summary>
        private void OnClick(int index)
        {
            _advertiseIndex = index;
            _advertise.ShowVideo("buy_process", OnCompleteVideo);
        }

        private void OnCompleteVideo(Result result)
        {
            // Any other result keeps the window open with the index still stored, so another click
            // can retry.
            if (result == Result.Finished)
            {
                _processesManager.Add(_advertiseIndex);
                Close();
            }
        }
    }
}
