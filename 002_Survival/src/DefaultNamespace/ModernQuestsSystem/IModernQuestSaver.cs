/*
 * Stores quest progress: load, save or clear the store, read full info for one quest or all, read
 * saved values, and renew one quest by uid.
 */
using System.Collections.Generic;
using DefaultNamespace.ModernQuestsSystem.Data;


namespace DefaultNamespace.ModernQuestsSystem
{
    public interface IModernQuestSaver
    {
        void Load();
        void Save();
        void Clear();
        FullInfoQuest Get(string uid);
        List<FullInfoQuest> GetFullInfo();
        List<ModernQuestSaveValue> GetAll();
        void Renew(string uid);
    }
}
