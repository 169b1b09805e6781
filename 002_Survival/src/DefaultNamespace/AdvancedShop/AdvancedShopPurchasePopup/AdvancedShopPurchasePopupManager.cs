/*
 * Opens the purchase result popup for a value and closes it on the back signal or any block's OK
 * button. Open stores the value, opens the window, and then shows the block that matches it.
 * OnClose closes the window first and then runs the value's OnClose callback, if it has one.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;

namespace DefaultNamespace.AdvancedShop.AdvancedShopPurchasePopup
{
    public class AdvancedShopPurchasePopupManager : AbstractWindowManager,
        IPopUp,
        IOpen<AdvancedShopPurchasePopupValue>
    {
        private readonly AdvancedShopPurchasePopupView _view;
        private readonly OnBack _onBack;

        private AdvancedShopPurchasePopupValue _value;

        public override void Listen()
        {
            _onBack.AddListener(OnClose);
            _view.Listen(OnClose);

            base.Listen();
        }

        private void OnClose()
        {
            Close();
            _value?.OnClose?.Invoke();
        }

        public void Open(AdvancedShopPurchasePopupValue value)
        {
            _value = value;
            Open();
            _view.ShowBlock(value);
        }
    }
}
