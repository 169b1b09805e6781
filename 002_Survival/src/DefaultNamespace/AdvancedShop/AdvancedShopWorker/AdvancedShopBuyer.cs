/*
 * Runs a store purchase through MarketProxy and turns a paid answer into in-game rewards. Buy
 * keeps the caller's callback; OnCompleteBuy passes each reward of the bought goods to GiveReward
 * and then reports the response. Items and backpacks are sent through AddItemGroup, and each one
 * gets a mail entry that records the placement. Dublons rewards are dispatched on the dublon
 * signal. The public GiveReward overloads grant an ItemsForAdd bundle or restored goods without a
 * new purchase.
 */
using System;
using Acme.Market;
using Acme.Merchant;
using DefaultNamespace.ModernShop.Mail;
using Dublons.Signals;
using Plugins.Extensions.Acme.Market.Controllers;
using Survival.Controllers;
using Survival.Signals;
using Things.Models;

namespace DefaultNamespace.AdvancedShop.AdvancedShopWorker
{
    public class AdvancedShopBuyer
    {
        private readonly MarketProxy _marketProxy;
        private readonly MailManager _mailManager;
        private readonly AddItemGroup _addItemGroup;
        private readonly DublonSignals _dublonSignals;

        /// <summary>
        /// Held in a field, so a Buy started before the previous answer arrives replaces the
        /// callback that answer will reach.
        /// </summary>
        private Action<Response> _resultBuy;
        private string _placement;

        public void Buy(string iapUid, Action<Response> result, string placement)
        {
            _resultBuy = result;
            _placement = placement;
            // The placement reaches OnCompleteBuy through the lambda, not through _placement.
            _marketProxy.Buy(iapUid, (goods, response) => { OnCompleteBuy(goods, response, placement); });
        }

        private void OnCompleteBuy(Goods goods, Response response, string placement)
        {
            // On Success the rewards are handed out before the callback runs, so the caller sees
            // them already given. On Error only the callback runs.
            switch (response.Result)
            {
                case ResponseType.Success:
                    GiveReward(goods.Rewards, placement);
                    _resultBuy(response);
                    break;
                case ResponseType.Error:
                    _resultBuy(response);
                    break;
            }
        }

        private void GiveReward(Valuable[] rewards, string placement)
        {
            // Each reward is handled on its own, so goods with an item and a backpack give both.
            foreach (var reward in rewards)
            {
                switch (reward.Type)
                {
                    case ValuableType.Item:
                        PutMailMessage(reward.Name, reward.Amount, placement);
                        break;
                    case ValuableType.Backpack:
                        GiveBackpack(placement);
                        break;
                    case ValuableType.Dublons:
                        GiveDublons(reward.Amount);
                        break;
                    case ValuableType.Experience:
                        GiveExperience(reward.Amount);
                        break;
                }
            }
        }

        /// <summary>
        /// Grants a prepared bundle: one item send and one mail entry per item, then a backpack
        /// only when the flag is set.
        /// </summary>
        public void GiveReward(ItemsForAdd data, string placement)
        {
            foreach (var item in data.Items)
            {
                PutMailMessage(item.Uid, item.Amount, placement);
            }

            if (data.IncludeMinersBackpack)
            {
                GiveBackpack(placement);
            }
        }

        private void GiveBackpack(string placement)
        {
            // The backpack is sent before the mail entry is written, and each backpack gets its
            // own mail entry.
            _addItemGroup.Sender()
                .AddBackpack()
                .Send();

            string title = "Дается рюкзак пакетом";
            string body = "Получено при покупке в магазине. Размещение: " + placement;

            _mailManager.AddMail(title, body);
        }

        private void PutMailMessage(string product, int amount, string placement)
        {
            // Each item gets its own sender and Send. The mail body records the product, amount
            // and placement.
            _addItemGroup.Sender()
                .AddItem(product, amount)
                .Send();

            string title = "Дается предмет из товара";
            string body = "Получено при покупке " + product + "х" + amount + " в магазине. Размещение: " + placement;

            _mailManager.AddMail(title, body);
        }

        private void GiveDublons(int amount)
        {
            _dublonSignals.OnGetted.Dispatch(new DublonOperation(amount));
        }

        private void GiveExperience(int amount)
        {
            _dublonSignals.OnGetted.Dispatch(new DublonOperation(amount));
        }

        /// <summary>
        /// Hands out every reward of the goods (a restored purchase).
        /// </summary>
        public void GiveReward(Goods goods, string placement) => GiveReward(goods.Rewards, placement);
    }
}
