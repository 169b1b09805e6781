using System;
using System.Collections.Generic;

namespace Acme.Market
{
    /// <summary>
    /// The store's player: the goods the store offers them, and their request to buy one.
    /// </summary>
    public interface IPlayer
    {
        IEnumerable<Goods> AvailableGoods { get; }

        void RequestToBuy(Goods goods, Action<Goods, Response> onComplete);
    }

    /// <summary>
    /// The player as the market proxy sees them: its goods, bought through its Buy.
    /// </summary>
    public class MarketPlayer : IPlayer
    {
        private readonly Action<string, Action<Goods, Response>> _buy;

        public MarketPlayer(IEnumerable<Goods> goods, Action<string, Action<Goods, Response>> buy)
        {
            AvailableGoods = goods;
            _buy = buy;
        }

        public IEnumerable<Goods> AvailableGoods { get; }

        public void RequestToBuy(Goods goods, Action<Goods, Response> onComplete) => _buy(goods.Uid, onComplete);
    }
}
