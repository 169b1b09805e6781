/*
 * Popup that shows one info page chosen by index: Open stores the index, and Show hands it to the
 * view before the base show. Both view buttons and the back signal hide it.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;

namespace DefaultNamespace.NewYear.InfoPop
{
    public class NewYearInfoWindowManager : AbstractWindowManager, IPopUp, IOpen<int>
    {
        private readonly NewYearInfoWindowView _view;
        private readonly OnBack _onBack;
        private int _index;

        public override void Show()
        {
            _view.SetInfo(_index);
            base.Show();
        }

        public override void Listen()
        {
            _view.Listen(OnClose, OnClose);
            Signal(_onBack.Listen(OnClose));
        }

        private void OnClose()
        {
            Hide();
        }

        /// <summary>
        /// Only stores the index, so Open must come before Show for the page to apply.
        /// </summary>
        public void Open(int value)
        {
            _index = value;
        }
    }
}
