using Survival.Controllers;
using Survival.Models;
using UnityEngine;

namespace DefaultNamespace
{
    public class DailyRewardsManager : BaseRewardsManager
    {
        private readonly RewardsData _rewardsData;

        #region GetPrize

        public override void TakePrize()
        {
            // NextDay is treated as one-based; zero and negatives both map to the first reward.
            int index = NextDay > 0 ? NextDay - 1 : 0;

            ItemForAdd prize = null;

            switch (ActualTab)
            {
                case 0:
                {
                    var rewards = _rewardsData.GetDailyRewards();
                    // The modulo cycles through the list, so day index 9 with 7 rewards gives
                    // reward 2. An empty list throws here.
                    prize = rewards[index % rewards.Count];
                    break;
                }

                case 1:
                {
                    var rewards = _rewardsData.GetWeeklyRewards();
                    prize = rewards[index % rewards.Count];
                    break;
                }
            }

            // A tab other than 0 or 1 leaves prize null and adds nothing.
            if (prize != null)
            {
                UserDailyReward.Rewards.Add(prize);
            }
        }

        #endregion
    }
}
