/*
 * Popup manager on the window base class that is typed to be opened with an Action, and keeps
 * fields for its view, a back signal and a take callback.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Survival.Views;

namespace Survival.Windows
{
    public class GiveMoneyPopupManager : AbstractWindowManager, IPopUp, IOpen<Action>
    {
        private readonly Views.UIView.UIGiveMoneyPopup _view;
        private readonly OnBack _back;
        

        private Action _onTake;


   

        public override void Listen()
        {
        }


        private void Take()
        {
        }


        private void Close()
        {
        }

        public void Open(Action value)
        {
        }
    }
}
