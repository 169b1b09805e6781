using System;
using System.Collections.Generic;
using Survival.Windows.Panels;
using UnityEngine;

namespace Prefabs.Ui.UI_New.Quests
{
    /// <summary>
    /// Shows quest rewards, but every reward type writes to slot 0.
    /// </summary>
    public class UIRewardsSubPanel : MonoBehaviour
    {
        [SerializeField] private UIQuestReward[] _rewards;

        public void Set(List<QuestsNewManager.Reward> rewards)
        {
            // All types share slot 0, so with several rewards only the last one in the list stays
            // visible. Unhandled types are skipped.
            foreach (var reward in rewards)
            {
                switch (reward.Type)
                {
                    case Survival.Models.Server.Quests.QuestValueRewardType.Dublons:
                        _rewards[0].Set("Content/Resourсe/UI/UIIcons/Shop/1cegemt", reward.Value.ToString());
                        break;
                    case Survival.Models.Server.Quests.QuestValueRewardType.Tickets:
                        _rewards[0].Set("Content/Resourсe/UI/UIIcons/Shop/1cgoldt", reward.Value.ToString());
                        break;
                    case Survival.Models.Server.Quests.QuestValueRewardType.Experience:
                        _rewards[0].Set("Content/Resourсe/UI/UIIcons/Shop/1cExt", reward.Value.ToString());
                        break;
                    case Survival.Models.Server.Quests.QuestValueRewardType.Rubles:
                        _rewards[0].Set("Content/Resourсe/UI/UIIcons/Shop/1cbuckst", reward.Value.ToString());
                        break;
                    default:
                        continue;
                }
            }
        }
    }
}
