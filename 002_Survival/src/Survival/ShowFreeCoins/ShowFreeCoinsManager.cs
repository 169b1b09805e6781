using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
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

        private readonly IAPsDataBase _goods;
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

        private readonly Set _set;
        private readonly Hide _hide;

        /// <summary>
        /// A coin goods' purchase is made (one of them is used).
        /// </summary>
        public class Set : Survival.Signals.Signal
        {
        }

        /// <summary>
        /// The panel of that path and uid hides the free coins; IsDispatching while its listeners run.
        /// </summary>
        public class Hide : Survival.Signals.Signal<string, string>
        {
            public bool IsDispatching { get; private set; }

            public new void Dispatch(string path, string uid)
            {
                IsDispatching = true;
                try { Invoke(path, uid); }
                finally { IsDispatching = false; }
            }
        }

        /// <summary>
        /// The coin goods are the first video product that gives dublons; the panel follows the signals from its
        /// creation (the lost constructor's part).
        /// </summary>
        [Inject]
        private void Construct()
        {
            var iap = _goods.GetIAPs().Find(x => x.Type == IAPsType.RewardVideo && x.Rewards.Exists(r => r.Type == Acme.Merchant.ValuableType.Dublons));
            _coinGoods = iap == null ? null : new Goods(iap, iap.Price);
            _set.Listen(() => OnSet(1, 1));
            _hide.Listen((path, uid) => OnHide());
        }
    }
}
