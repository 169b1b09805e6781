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
    }
}
