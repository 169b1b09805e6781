/*
 * Supplies the ModernDailyQuestData that configures daily quests.
 */
namespace DefaultNamespace.ModernQuestsSystem.Daily.DataSource
{
    public interface IModernDailyQuestsDataSource
    {
        ModernDailyQuestData GetData();
    }
}
