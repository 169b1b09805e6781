/*
 * Reconciles a saved quest-progress list with the quest database. AddNewValuesInList appends a
 * fresh NOT_STARTED entry for each database quest whose Uid is absent. RemoveUnused drops entries
 * whose Uid the database no longer lists, and existing entries keep their progress.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.ModernQuestsSystem.Data;

namespace DefaultNamespace.ModernQuestsSystem {
    public class QuestsChangerAfterLoad {
        private readonly ModernQuestsDb _db;
        public void AddNewValuesInList(List<ModernQuestSaveValue> values) {
            if (values == null)
                return;
            foreach (var dbValue in _db.Items) {
                var resultFind = values.FirstOrDefault(x => x.Uid == dbValue.Uid);
                if (resultFind == null) {
                    values.Add(InitValue(dbValue));
                }
            }
        }

        /// <summary>
        /// For example, database Uids {a, b} and saved {a, c} become {a, c, b} after adding and {a,
        /// b} after removing.
        /// </summary>
        public void RemoveUnused(List<ModernQuestSaveValue> values) => values.RemoveAll(x => _db.Items.Any(y => y.Uid == x.Uid) == false);
        private ModernQuestSaveValue InitValue(ModernQuest dbValue) => new ModernQuestSaveValue() {
            Uid = dbValue.Uid,
            DayIndex = dbValue.DayIndex,
            WeekIndex = dbValue.WeekIndex,
            TotalCount = dbValue.TotalCount,
            StartConditions = CloneConditionsList(dbValue.StartConditions),
            EndСonditions = CloneConditionsList(dbValue.EndСonditions),
            ModernQuestState = ModernQuestState.NOT_STARTED
        };

        private List<Condition> CloneConditionsList(List<Condition> dbEndConditions) {
            var result = new List<Condition>();
            for (int i = 0; i < dbEndConditions.Count; i++) {
                result.Add(dbEndConditions[i].Clone());
            }

            return result;
        }
    }
}
