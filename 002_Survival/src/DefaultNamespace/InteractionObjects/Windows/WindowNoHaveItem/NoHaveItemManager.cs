/*
 * Drives a pop-up that shows one item with an amount. Listen routes the close button to
 * OnBack.OnClose, and makes the back button both send an OnBack signal carrying this manager and
 * click close. Open clears both text and icon slots, then fills only the first slot from one entry
 * of the dictionary.
 */
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Things.Models;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace.InteractionObjects.Windows.WindowNoHaveItem
{
    public class NoHaveItemManager : AbstractWindowManager, IPopUp, IOpen<Dictionary<string, int>>
    {
        [Inject] private readonly NoHaveItemView _view;
        [Inject] private readonly OnBack _onBack;
        [Inject] private readonly Items _items;

        public override void Listen()
        {
            base.Listen();

            View.Close.onClick.AddListener(OnClose);

            _view.backButton.Signal(OnBack.Event).PushData(new OnBack.Data(this)).PopData();
            _view.backButton.Bind<Button>().AddListener(View.Close.onClick.Invoke);
        }

        private void OnClose() => OnBack.OnClose(this);

        public void Open(Dictionary<string, int> value)
        {
            _view.texts[0].text = "";
            _view.texts[1].text = "";
            _view.icons[0].sprite = null;
            _view.icons[1].sprite = null;
            
            // Only the first pair is shown, and Dictionary enumeration order is not defined, so
            // with several pairs the one that appears is not fixed. An empty dictionary leaves the
            // slots blank and does not touch exchange.
            foreach (KeyValuePair<string, int> pair in value)
            {
                _view.exchange.SetActive(true);
                _view.texts[0].text = pair.Value.ToString();
                _view.icons[0].sprite = _items.Things[pair.Key].Sprite;
                break;

            }
        }
    }
}
