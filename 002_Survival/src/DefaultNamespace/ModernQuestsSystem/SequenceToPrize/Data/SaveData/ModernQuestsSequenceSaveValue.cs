using System;

namespace DefaultNamespace.ModernQuestsSystem.SequenceToPrize.Data.SaveData
{
    /// <summary>
    /// The saved progress of one quest sequence towards its prize: the days counted so far.
    /// </summary>
    [Serializable]
    public class ModernQuestsSequenceSaveValue
    {
        public string Uid;
        public int Counter;
    }
}
