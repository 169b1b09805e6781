/*
 * Pop-up that shows one lootbox's details: Open stores the data, Listen wires the view's close
 * action and hands the view the stored data, and closing dispatches the back transition.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using ModernShop.LootBox.Data;

namespace ModernShop.LootBox
{
    public class InfoWindowManager : AbstractWindowManager, IOpen<LootboxData>, IPopUp
    {
        public class Transitions
        {
            public readonly OnBack OnBack;
        }

        private readonly InfoWindowView _infoWindowView;
        private readonly Transitions _transitions;

        private LootboxData _data;

        #region INITIALIZATION

        public override void Listen()
        {
            _infoWindowView.Listen(OnClose);
            // Passes whatever Open stored last; before any Open this is null.
            _infoWindowView.SetBox(_data);
        }

        #endregion INITIALIZATION

        public void Open(
            LootboxData data)
        {
            _data = data;
        }

        #region BUTTON_LISTENERS

        private void OnClose()
        {
            _transitions.OnBack.Dispatch();
        }

        #endregion BUTTON_LISTENERS
    }
}
