/*
 * Contract for the daily-quest save value: Save, Load and Get, plus a Save overload that takes a
 * value.
 */
using DefaultNamespace.ModernQuestsSystem.Daily.Data;

namespace ModernQuestsSystem.Daily.Saver
{
    public interface IModernDailyQuestsSaver
    {
        void Save();

        void Save(ModernDailyQuestSaveValue value);

        ModernDailyQuestSaveValue Get();

        void Load();
    }
}
