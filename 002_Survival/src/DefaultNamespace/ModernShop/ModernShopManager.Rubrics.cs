using System.Collections.Generic;
using System.Linq;
using Acme.Market;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace.ModernShop
{
    public partial class ModernShopManager
    {
        /// <summary>
        /// A rubric of the shop as it lists it: its uid and name (its cells' widths, its place and its showing
        /// are the view's work: nothing here shows them).
        /// </summary>
        public class TypeModernShopRubric
        {
            public string Uid;
            public string Name;

            public T As<T>() where T : class => this as T;

            public void Listen() { }

            public void SetWidthCell(float big, float small) { }

            public void Activate() { }

            public void Create(Transform parent) { }

            public void Destroy() { }
        }

        public partial class Transitions
        {
            /// <summary>
            /// Tells the player the store can't sell now.
            /// </summary>
            public void OnPurchasingUnavailable() => Alert.Emit(nameof(PurchaseResult.PurchasingUnavailable));
        }

        /// <summary>
        /// Joins the shop to the market (goods priced in dublons are paid from this player's gold) and lists
        /// its rubrics from its data.
        /// </summary>
        [Inject]
        private void JoinMarket()
        {
            _activeOffers ??= new List<DefaultNamespace.TimeOffers.TimeOffer>();
            ModernDataBase.ModernShopRubric.Siblings.Clear();
            ModernDataBase.ModernShopRubric.Siblings.AddRange(_data.Rubrics.Select(r => new TypeModernShopRubric { Uid = r.Name, Name = r.Name }));
            _marketProxy.Purse = price =>
            {
                if (_player.ItemsCount(Uids.Dublon) < price) return false;
                _player.SubtractGold(price, true, false);
                return true;
            };
        }

        private void ClosePopup() => _transitions.YesNo.Close();

        private void DeleteMail(int index)
        {
            _mailManager.Delete(_mailManager.GetMessages()[index]);
            SetMailCounter();
        }

        /// <summary>
        /// Gives the goods as bought (goods that cost nothing, or used up).
        /// </summary>
        private void SetGood(Goods goods) => OnBuyComplete(goods, false, new Response(PurchaseResult.Purchased));

        private void OnTimeOfferEnd()
        {
            SetActiveTimeOffers(_activeOffers.Where(o => o != null && _blockingTimers.TimerUntilEnd(o.Id) > 0).ToList());
            _view.SetOfferCount(_activeOffers.Count);
        }

        /// <summary>
        /// Makes the line a cell of the goods in the rubric (the craft window's shop): clicked, it buys them.
        /// </summary>
        public void CreateCellUnit(GameObject line, string item, string rubric)
        {
            line.name = rubric + ":" + item;
            line.SetActive(true);
            var button = line.GetComponentInChildren<Button>() ?? line.AddComponent<Button>();
            button.onClick.AddListener(() => Buy(item));
            var cost = line.GetComponentInChildren<Text>();
            if (cost != null && _myGoods.Any(g => g.Uid == item)) cost.text = GetCost(item);
        }

        private readonly Acme.Gui.Controllers.WindowsController _windows;

        /// <summary>
        /// Buys a time offer's product at the market; paid, the shop gives its goods and onSuccess runs.
        /// </summary>
        public void BuyWithTimeOffer(string iapUid, System.Action onSuccess) =>
            _marketProxy.Buy(iapUid, (goods, response) =>
            {
                if (!response.Success) return;
                _succesfulBuy = onSuccess;
                SetGood(goods);
            });

        public bool IsOpen => DefaultNamespace.AdvancedShop.AdvancedShopWorker.AdvancedShopHelper.IsOpen(_windows);

        /// <summary>
        /// The daily pack: the first special offer of the shop's products.
        /// </summary>
        private IAPItem DailyPack => _iaPsData.Find(IAPsType.SpecialOffer).FirstOrDefault();

        /// <summary>
        /// Whether the sale's pack was bought (or there is none to sell).
        /// </summary>
        public bool SaleReached() => DailyPack == null || PlayerPrefs.GetInt(DefaultNamespace.AdvancedShop.AdvancedShopWorker.AdvancedShopManager.BoughtKey(DailyPack.Uid)) == 1;

        /// <summary>
        /// Opens the special offer's window (its first layout), when the daily pack is still to buy;
        /// tells whether it opened.
        /// </summary>
        public bool OpenDailyPack()
        {
            if (SaleReached())
                return false;
            _windows.Open<global::Survival.Windows.Panels.SpecialOfferManager, int>(0);
            return true;
        }

        /// <summary>
        /// The buy is done: no product stays selected.
        /// </summary>
        public void RefreshMarket() => _lastIap = null;
    }
}
