using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Survival.Views;

namespace Survival.Windows
{
    /// <summary>
    /// Exit confirmation popup for the map; it implements IPopUp, and both its close and back
    /// buttons hide it.
    /// </summary>
    public class ExitFromGameManagerForMap : AbstractWindowManager, IPopUp
    {
        private readonly Views.UIView.UIExitFromGameView _view;
    
      
    
        public override void Listen()
        {
            _view.SubscribeCloseButton(OnClose);
            _view.SubscribeBackButton(OnBack);
        }
    

        private void OnClose()
        {
            Hide();
        }


        private void OnBack()
        {
            Hide();
        }

        /// <summary>
        /// Asks the player to confirm the exit (the popup opens once).
        /// </summary>
        public void TryToExitFromGame()
        {
            if (!IsShown)
                Open();
        }

        public void Dispose() => Hide();
    }
}
