/*
 * Lays out a quest's rewards in the serialized slots, packing the handled reward types to the
 * front. Each type has its own icon path, and the reward value is shown as text.
 */
using System;
using System.Collections.Generic;
using Survival.Windows.Panels;
using UnityEngine;

namespace Prefabs.Ui.UI_New.Quests
{
    /// <summary>
    /// Shows quest rewards, each reward type in its own slot.
    /// </summary>
    public class UIRewardsSubPanel : MonoBehaviour
    {
        [SerializeField] private UIQuestReward[] _rewards;

        public void Set(List<QuestsNewManager.Reward> rewards)
        {
            // Each handled reward fills the next slot in list order.
            // Unhandled types are skipped.
            var slot = 0;
            foreach (var reward in rewards)
            {
                // Once every slot is used, the remaining rewards are dropped. Slots past the last
                // filled one keep their old content.
                if (slot >= _rewards.Length)
                    break;
                switch (reward.Type)
                {
                    case Survival.Models.Server.Quests.QuestValueRewardType.Dublons:
                        _rewards[slot].Set("Content/Resourсe/UI/UIIcons/Shop/1cegemt", reward.Value.ToString());
                        break;
                    case Survival.Models.Server.Quests.QuestValueRewardType.Tickets:
                        _rewards[slot].Set("Content/Resourсe/UI/UIIcons/Shop/1cgoldt", reward.Value.ToString());
                        break;
                    case Survival.Models.Server.Quests.QuestValueRewardType.Experience:
                        _rewards[slot].Set("Content/Resourсe/UI/UIIcons/Shop/1cExt", reward.Value.ToString());
                        break;
                    case Survival.Models.Server.Quests.QuestValueRewardType.Rubles:
                        _rewards[slot].Set("Content/Resourсe/UI/UIIcons/Shop/1cbuckst", reward.Value.ToString());
                        break;
                    default:
                        // Continue skips the slot++ below, so an unhandled reward uses no slot.
                        // For example, [Experience, unhandled, Rubles] puts Experience in slot 0
                        // and Rubles in slot 1.
                        continue;
                }
                slot++;
            }
        }
    }
}
