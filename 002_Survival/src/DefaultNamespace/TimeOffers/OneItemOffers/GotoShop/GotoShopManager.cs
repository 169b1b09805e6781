/*
 * Runs a pop-up with close and shop buttons. Listen wires the view's buttons to two handlers,
 * which either switch to the shop window or go back.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;

namespace DefaultNamespace.TimeOffers.OneItemOffers.GotoShop
{
    public class GotoShopManager : AbstractWindowManager, IPopUp
    {
        private readonly GotoShopView _view;
        private readonly OnBack _onBack;
        private readonly WindowsController _windows;

        public override void Listen()
        {
            _view.Listen(OnClose, OnShop);
        }

        /// <summary>
        /// This handler switches first and then drops the button handlers, while OnClose drops them
        /// first and then fires OnBack.
        /// </summary>
        private void OnShop()
        {
            _windows.Switch(AcmeWindowsId.SHOP);
            _view.Unlisten();
        }

        private void OnClose()
        {
            _view.Unlisten();
            _onBack.Fire();
        }
    }
}
