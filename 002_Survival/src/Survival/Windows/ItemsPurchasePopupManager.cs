using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Survival.Views;

namespace Survival.Windows
{
    /// <summary>
    /// Coin purchase confirmation; it receives a callback and a value through Data.
    /// </summary>
    public class ItemsPurchasePopupManager : AbstractWindowManager, IOpen<ItemsPurchasePopupManager.Data>, IPopUp
    {
        private readonly Views.UIView.UIItemsPurchasePopup _view;
        private readonly OnBack _onBack;

        /// <summary>
        /// Callback taken from Data.OnYes; it stays null until Open is called.
        /// </summary>
        private Action _onYes;

        public override void Listen()
        {
        }


        public void Open(Data data)
        {
        }


        private void OnYes()
        {
        }


        private void OnNo()
        {
        }


        public class Data
        {
            public Action OnYes=default;
            
            /// <summary>
            /// Integer value; default is 0.
            /// </summary>
            public int Value=default;
        }
    }
}
