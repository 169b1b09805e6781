using System;
using System.Collections.Generic;

namespace DefaultNamespace.ModernQuestsSystem.Data
{
    /// <summary>
    /// Serializable so the quest state, remaining conditions and reward flags can be stored and
    /// restored as one record.
    /// </summary>
    [Serializable]
    public class ModernQuestSaveValue
    {
        public string Uid;
        public ModernQuestState State;
        public List<Condition> Remaining;
        public bool IsDoubled;
        public bool IsTookReward;
    }
}
