using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Survival.Controllers;
using Things.Models;

namespace DefaultNamespace.AdvancedShop.AdvancedShopMailPanel
{
    /// <summary>
    /// Rewards gathered to show together.
    /// </summary>
    public class RewardCollector
    {
        public readonly List<ItemForAdd> Rewards = new List<ItemForAdd>();

        public void Add(ItemForAdd reward) => Rewards.Add(reward);

        public bool IsEmpty => Rewards.Count == 0;
    }

    public static class RewardConverter
    {
        /// <summary>
        /// A thing (with its amount) as a reward.
        /// </summary>
        public static ItemForAdd FromItem(object item) => item is Item thing ? new ItemForAdd(thing.Uid, thing.Amount) : null;
    }

    /// <summary>
    /// The popup that shows the rewards gathered.
    /// </summary>
    public class RewardCollectorWindowPresenter : AbstractWindowManager
    {
        public RewardCollector Reward { get; private set; }

        public void Init(RewardCollector reward, bool isDoubled)
        {
            Reward = reward;
            Show();
        }
    }
}
