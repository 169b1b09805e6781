using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Gui.Window;
using Acme.Market;
using Survival.GlobalMap.Data;
using Survival.Windows;
using Observer.Interfaces;
using UnityEngine;
using Zenject;
using Survival.Windows.Panels;

namespace Survival.ShowFreeCoins
{
    /// <summary>
    /// HUD panel whose button opens the video-for-coins window for the coin goods.
    /// </summary>
    public class ShowFreeCoinsManager : IHud, IPanel
    {
        /// <summary>
        /// No uid is exposed for this panel.
        /// </summary>
        public string Uid => null;


        private readonly ShowFreeCoinsPanel _panel;
        private readonly Transitions _transitions;
        private readonly RegularIAPsManager _regularIaPsManager;

        private readonly GoodsDataBase _goods;
        private Goods _coinGoods;

        private IObserverLite<PositionType> _playerPosition;


        public void Attach(Transform parent)
        {
            _panel.Attach(parent);
        }

        public void Detach()
        {
            _panel.Detach();
        }

        public void Listen()
        {
            _panel.Listen(OnButton);
        }

        public void Unlisten()
        {
            _panel.Unlisten();
        }

        private void OnButton()
        {
            // The coin goods are passed into the popup data, so _coinGoods must be set before the
            // button is pressed.
            _transitions.VideoForDublons.Invoke(new ItemsPurchasePopupManager.Data(_coinGoods));
        }

        private void OnSet(int count, int max)
        {
            // Unlimited goods keep their count, while limited goods lose the amount that was set.
            if (_coinGoods.Availability != Availability.Unlimited)
            {
                _coinGoods.ChangeCount(-count);
            }
        }

        private void OnHide()
        {
            // The panel stays visible when the goods are unlimited or empty, and is hidden
            // otherwise.
            _panel.Show(Availability.Unlimited == _coinGoods.Availability || _coinGoods.IsEmpty);
        }

        public class Transitions
        {
            public readonly OpenSignal<VideoForDublonsManager, ItemsPurchasePopupManager.Data> VideoForDublons;
        }
    }
}
