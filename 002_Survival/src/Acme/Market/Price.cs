using System;

namespace Acme.Market
{
    /// <summary>
    /// A price: its amount, its currency and the kind of product it is for.
    /// </summary>
    [Serializable]
    public class Price
    {
        public int count;
        public string id;
        public string type;
    }
}
