/*
 * Popup that shows a found item's localized name, description and icons. Closing dispatches the
 * back signal with this window's name instead of calling Hide.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Things.Models;
using Survival.Views;

namespace Survival.Windows
{
    public class ItemFindOnMapPopupManager : AbstractWindowManager, IOpen<Item>, IPopUp
    {
        private readonly Views.UIView.UIItemFindOnMapPopup _view;
        private readonly OnBack _onBack;
        private readonly LocalizationManager _localization;


        public override void Listen()
        {
            _view.Listen(OnClose);
        }


        public override void Unlisten()
        {
            base.Unlisten();
        }


        private void OnClose()
        {
            _onBack.Dispatch(Name);
        }


        /// <summary>
        /// Fills the view only; it does not call Show.
        /// </summary>
        public void Open(Item item)
        {
            _view.Refresh(_localization.Localize(item.Name), _localization.Localize(item.Description));
            _view.SetIcon(item.Icon, item.BackgroundIcon);
        }
    }
}
