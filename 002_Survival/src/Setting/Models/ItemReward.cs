using Acme.Merchant;

namespace Setting.Models
{
    /// <summary>
    /// A product's reward of an item: the item's name and how many.
    /// </summary>
    public class ItemReward : Valuable
    {
        public string ItemName => Name;

        public int Quantity => Amount;
    }
}
