/*
 * Holds the per-quest progress list and persists it under one data-service key. Load must run
 * first, because _values stays null until then. Load appends quests that are new in the database,
 * drops entries the database no longer has, and saves the result.
 */
using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using DefaultNamespace.ModernQuestsSystem.Data;

namespace DefaultNamespace.ModernQuestsSystem {
    public class ModernQuestSaver : IModernQuestSaver {
        const string SAVE_KEY = "moder.quest.saver";
        private List<ModernQuestSaveValue> _values;
        private readonly IDataService _dataService;
        private readonly QuestsChangerAfterLoad _questsChangerAfterLoad;
        private readonly ModernQuestsDb _db;
        public void Load() {
            _dataService.Load(SAVE_KEY, out _values);
            // When there is no saved data, the list is built from the database alone, so there is
            // nothing to prune.
            if (_values == null) {
                _values = new List<ModernQuestSaveValue>();
                _questsChangerAfterLoad.AddNewValuesInList(_values);
                Save();
                return;
            }
            _questsChangerAfterLoad.AddNewValuesInList(_values);
            _questsChangerAfterLoad.RemoveUnused(_values);
            Save();
        }

        public void Clear() {
            _values.Clear();
            Save();
        }

        public List<FullInfoQuest> GetFullInfo() {
            // Each call builds new wrappers that pair a saved value with the database quest of the
            // same Uid. After Load, every value has such a match.
            return _values.Select(v => new FullInfoQuest(_db.Items.FirstOrDefault(i => i.Uid == v.Uid), v)).ToList();
        }

        /// <summary>
        /// Returns the live list, so edits to it change what Save writes.
        /// </summary>
        public List<ModernQuestSaveValue> GetAll() => _values;
        public FullInfoQuest Get(string uid) => GetFullInfo().FirstOrDefault(i => i.ModernQuest.Uid == uid);
        public void Save() => _dataService.Save(SAVE_KEY, _values);

        public void Renew(string uid) {
            var value = _values.FirstOrDefault(x => x.Uid == uid);
            // An unknown uid leaves value null and throws. Start condition values are left as they
            // are.
            value.TotalCount = 0;
            value.ModernQuestState = ModernQuestState.NOT_STARTED;
            foreach (var c in value.EndСonditions)
                c.Value = 0;
            Save();
        }
    }
}
