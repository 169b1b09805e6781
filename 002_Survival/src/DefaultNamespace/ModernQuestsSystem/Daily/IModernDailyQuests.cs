/*
 * Daily quests, set up from a player level, with a remaining-time query.
 */
namespace DefaultNamespace.ModernQuestsSystem.Daily
{
    public interface IModernDailyQuests
    {
        void Init(int playerLevel);
        long GetRemainingTime();
        bool IsInit();
    }
}
