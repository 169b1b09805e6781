/*
 * Contract for the daily pull-quest save value, with Save, Load and Get.
 */
using DefaultNamespace.ModernQuestsSystem.Daily.Data;

namespace ModernQuestsSystem.Daily.Saver
{
    public interface IModernDailyPullQuestsSaver
    {
        void Save();

        ModernDailyPullQuestSaveValue Get();

        void Load();
    }
}
