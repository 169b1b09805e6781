using System;

namespace Acme.Merchant
{
    /// <summary>
    /// One reward of a product: an item by name, a backpack, dublons or experience, and how many.
    /// </summary>
    [Serializable]
    public class Valuable
    {
        public ValuableType Type;
        public string Name;
        public int Amount;

        /// <summary>
        /// The experience this gives: its amount when it is experience, else none.
        /// </summary>
        public int Exp => Type == ValuableType.Experience ? Amount : 0;
    }
}
