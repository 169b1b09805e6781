/*
 * Purchase confirmation popup opened with a Data that holds a yes callback, an integer value and
 * optionally the market goods.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Survival.Views;

namespace Survival.Windows
{
    public class ItemsPurchasePopupManager : AbstractWindowManager, IOpen<ItemsPurchasePopupManager.Data>, IPopUp
    {
        private readonly Views.UIView.UIItemsPurchasePopup _view;
        private readonly OnBack _onBack;

        private Action _onYes;

        public override void Listen()
        {
        }


        public void Open(Data data)
        {
        }


        private void OnYes()
        {
        }


        private void OnNo()
        {
        }


        public class Data
        {
            public Action OnYes=default;
            
            public int Value=default;

            /// <summary>
            /// Leaves OnYes and Goods null and Value at 0.
            /// </summary>
            public Data()
            {
            }

            /// <summary>
            /// The goods' dublons (its rewards of dublons) as the value.
            /// </summary>
            public Data(Acme.Market.Goods goods)
            {
                Goods = goods;
                // Only dublon rewards count. Rewards of 5 dublons, 10 of another type and 3
                // dublons give 8. Null goods give 0, and goods with no rewards also give 0 because
                // an empty sum is 0.
                Value = goods == null ? 0 : System.Linq.Enumerable.Sum(goods.Rewards, r => r.Type == Acme.Merchant.ValuableType.Dublons ? r.Amount : 0);
            }

            public Acme.Market.Goods Goods;
        }
    }
}
