using DefaultNamespace.ModernQuestsSystem.SequenceToPrize.Data.SaveData;
using Survival.Signals;

namespace DefaultNamespace.ModernQuestsSystem.SequenceToPrize
{
    /// <summary>
    /// The saved state of a quest sequence; OnChange tells each new one.
    /// </summary>
    public class ModernQuestsSequenceData
    {
        public ModernQuestsSequenceSaveValue Value;
        public readonly Change OnChange = new Change();

        public class Change : Signal<ModernQuestsSequenceSaveValue>
        {
        }
    }
}
