using System.Collections.Generic;
using Acme.Merchant;
using Things.Models;

namespace Acme.Market
{
    /// <summary>
    /// An item reward of a product, with the item it gives.
    /// </summary>
    public class IAPsRewardItems : Valuable
    {
        public Item Item => Items.Instance.GetOrNull(Name);
    }

    public static class RewardTuples
    {
        extension(List<Valuable> rewards)
        {
            /// <summary>
            /// The rewards by their place, an item reward as IAPsRewardItems.
            /// </summary>
            public Dictionary<int, Valuable> Tuples
            {
                get
                {
                    var tuples = new Dictionary<int, Valuable>();
                    for (var i = 0; i < rewards.Count; i++)
                        tuples[i] = rewards[i].Type == ValuableType.Item
                            ? new IAPsRewardItems { Type = rewards[i].Type, Name = rewards[i].Name, Amount = rewards[i].Amount }
                            : rewards[i];
                    return tuples;
                }
            }
        }
    }
}
