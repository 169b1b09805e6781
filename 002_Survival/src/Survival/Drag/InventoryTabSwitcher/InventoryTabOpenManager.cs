/*
 * Popup manager for buying an inventory tab. Open stores the caller's cost and buy callback,
 * writes the cost to the view and then opens the window. The view's buy button runs the stored
 * callback, and its close button closes the popup.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using JetBrains.Annotations;


namespace Survival.Drag.InventoryTabSwitcher
{
    [UsedImplicitly]
    public class InventoryTabOpenManager : AbstractWindowManager, IPopUp, IOpen<InventoryTabOpenManager.InventoryTabOpenValue>
    {
        private readonly InventoryTabOpenWindow _view;
        private readonly OnBack _onBack;

        private InventoryTabOpenValue _value;

        public override void Listen()
        {
            base.Listen();
            _view.Listen(OnBuy, Close);
        }

        private void OnBuy()
        {
            // Closing is left to the callback; a null callback does nothing.
            _value.OnBuy?.Invoke();
        }

        public void Open(InventoryTabOpenValue value)
        {
            _value = value;
            _view.SetCost(value.Cost);
            base.Open();
        }
        
        public class InventoryTabOpenValue
        {
            public int Cost;
            public Action OnBuy;
        }
    }
}
