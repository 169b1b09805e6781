/*
 * Quest control by uid: start a quest on request or force it, force a stop, double a quest, take
 * its reward, list started quests, restart.
 */
using System.Collections.Generic;

namespace DefaultNamespace.ModernQuestsSystem
{
    public interface IModernQuestManager
    {
        void Restart();
        void DoubleQuest(string uid);
        void QuestTakeReward(string uid);
        void ForcedStartQuest(string uid);
        void ForcedStopQuest(string uid);
        List<string> GetStartedQuests();
        void TryToStartQuest(string uid);
    }
}
