using System;
using System.Collections.Generic;

namespace Acme.Market
{
    /// <summary>
    /// The discounts of a product, each running between two moments.
    /// </summary>
    [Serializable]
    public class Stocks
    {
        public List<Stock> Items = new List<Stock>();

        /// <summary>
        /// The first discount running now, or null when none is.
        /// </summary>
        public Stock GetCorrectStock()
        {
            var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            return Items.Find(x => x.Start <= now && now < x.End);
        }
    }

    [Serializable]
    public class Stock
    {
        /// <summary>
        /// Unix seconds: the discount runs from Start until End.
        /// </summary>
        public long Start;
        public long End;

        /// <summary>
        /// The discount in percent shown on the product.
        /// </summary>
        public int DiscountOnScreen;

        /// <summary>
        /// The price before the discount, shown struck out.
        /// </summary>
        public string VisibleOldPrice;

        /// <summary>
        /// The discount as it was activated: this one.
        /// </summary>
        public Stock Activation => this;
    }
}
