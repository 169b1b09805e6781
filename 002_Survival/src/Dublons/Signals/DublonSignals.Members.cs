using System;

namespace Dublons.Signals
{
    public partial class DublonSignals
    {
        /// <summary>
        /// Dublons to take from the player: the price, what to run when the player has enough and
        /// when not, and where (DublonsManager handles it).
        /// </summary>
        public event Action<int, Action, Action, string> SubtractDublons;

        /// <summary>
        /// Dublons to give the player, and where (DublonsManager handles it).
        /// </summary>
        public event Action<int, string> AddDublons;

        public readonly OpenDublonsOffer OpenDublonsOffer;

        public readonly TakeGift OnTake;

        /// <summary>
        /// Set while a gift's popup shows the counter's change.
        /// </summary>
        public bool IsChildUpdating { get; private set; }

        public void GiveDublons(UI.MoneyType type, int value) => AddDublons?.Invoke(value, type.ToString());

        public void Take(UI.MoneyType type, int value) => SubtractDublons?.Invoke(value, null, null, type.ToString());

        public void Take(int value) => Take(UI.MoneyType.Donat, value);

        public void UpdateChild(bool update) => IsChildUpdating = update;

        /// <summary>
        /// Buys the goods for dublons: onBuy gets their place when the player has enough.
        /// </summary>
        public void Send(DublonGoods goods, Action<int> onBuy) =>
            SubtractDublons?.Invoke(goods.Price, () => onBuy(goods.Index), null, goods.Metadata.DisplayName);

        /// <summary>
        /// Takes the price from the player and runs onEnough when the player has it.
        /// </summary>
        public void RemoveDublons(int price, string where, Action onEnough) => SubtractDublons?.Invoke(price, onEnough, null, where);

        /// <summary>
        /// A station's upgrade: paid by dublons (the price) or sped up by a video (the seconds); the
        /// dublons window that speeds it up opened; a station's running upgrade dropped.
        /// </summary>
        public readonly StationLevelUp StationLevelUpPayByDublons = new StationLevelUp();
        public readonly StationLevelUp StationLevelUpPayByVideo = new StationLevelUp();
        public readonly ForToolsOpen OnDublonForToolsOpen = new ForToolsOpen();
        public readonly StationUpgradeRemove RemoveStationContinueUpgrade = new StationUpgradeRemove();

        /// <summary>
        /// What the dublons are being spent on (DublonItem).
        /// </summary>
        public string CurrentItem;

        public class StationLevelUp : Survival.Signals.Signal<int> { }
        public class ForToolsOpen : Survival.Signals.Signal<SignalValue> { }
        public class StationUpgradeRemove : Survival.Signals.Signal<string> { }

        [Zenject.Inject(Optional = true)] private Survival.Controllers.PlayerManager _dublonsOwner;

        /// <summary>
        /// The dublons the player holds.
        /// </summary>
        public int GetValue => _dublonsOwner?.GetPlayerJson()?.Dublon ?? 0;

        /// <summary>
        /// Takes the dublons when the player has them: whether they were taken.
        /// </summary>
        public bool TrueRemove(int price) => Dispatch(price, this);

        /// <summary>
        /// The dublons' account: the price of a unit, and its window.
        /// </summary>
        public readonly DublonAccount Account = new DublonAccount();

        public class DublonAccount
        {
            public int Price = 1;
            public UnityEngine.GameObject View => _view ??= new UnityEngine.GameObject("DublonsAccount");
            private UnityEngine.GameObject _view;
        }

        /// <summary>
        /// Runs onEnough when the player holds the price in dublons.
        /// </summary>
        public void IsEnough(Action onEnough, int price)
        {
            if (GetValue >= price)
                onEnough?.Invoke();
        }

        /// <summary>
        /// Spends the price in dublons (for the sender): whether the player had them.
        /// </summary>
        public DublonSignals UseDublons => this;

        public bool Dispatch(int price, object sender)
        {
            var spent = false;
            SubtractDublons?.Invoke(price, () => spent = true, null, sender?.GetType().Name);
            return spent;
        }

        /// <summary>
        /// Opens the dublons' shop: what to run once it closes, and who asked.
        /// </summary>
        public readonly OpenShopSignal OpenShop = new OpenShopSignal();
        public class OpenShopSignal : Survival.Signals.Signal<Action, object> { }

        /// <summary>
        /// Goods of dublons the player clicked to get (for a video).
        /// </summary>
        public readonly AddDublonsSignal AddDublonsClick = new AddDublonsSignal();

        public class AddDublonsSignal : Survival.Signals.Signal<Acme.Market.Goods> { }
    }
}
