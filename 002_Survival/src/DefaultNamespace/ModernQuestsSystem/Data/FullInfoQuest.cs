using System.Linq;

namespace DefaultNamespace.ModernQuestsSystem.Data
{
    /// <summary>
    /// A quest as the interface shows it: its definition from the database joined with the
    /// player's saved state of it.
    /// </summary>
    public class FullInfoQuest
    {
        public readonly ModernQuest ModernQuest;
        public readonly ModernQuestSaveValue SaveValue;

        public FullInfoQuest(ModernQuest modernQuest, ModernQuestSaveValue saveValue)
        {
            ModernQuest = modernQuest;
            SaveValue = saveValue;
        }

        public ModernQuest Config => ModernQuest;

        public ModernQuest Quest => ModernQuest;

        public string Uid => SaveValue != null ? SaveValue.Uid : ModernQuest?.Uid;

        public string Name => ModernQuest?.LocalizationName ?? string.Empty;

        public bool IsDoubled => SaveValue != null && SaveValue.IsDoubled;

        public bool IsCompleted => SaveValue != null && SaveValue.State == ModernQuestState.Completed;

        public bool IsActive => SaveValue != null && SaveValue.State == ModernQuestState.Run;

        /// <summary>
        /// Progress made so far: what the end conditions asked for less what still remains.
        /// </summary>
        public int Value
        {
            get
            {
                if (ModernQuest?.EndConditions == null)
                    return 0;
                var need = ModernQuest.EndConditions.Sum(c => c.Count);
                var remaining = SaveValue?.Remaining == null ? need : SaveValue.Remaining.Sum(c => c.Count);
                return need - remaining;
            }
        }
    }
}
