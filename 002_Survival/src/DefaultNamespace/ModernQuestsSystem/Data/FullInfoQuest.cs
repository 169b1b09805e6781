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

        /// <summary>
        /// The player's saved state of the quest.
        /// </summary>
        public ModernQuestSaveValue InstanceQuestData => SaveValue;

        public ModernQuest Config => ModernQuest;

        public ModernQuest Quest => ModernQuest;

        public string Uid => SaveValue != null ? SaveValue.Uid : ModernQuest?.Uid;

        public string Name => ModernQuest?.LocalizationName ?? string.Empty;

        public bool IsDoubled => SaveValue != null && SaveValue.IsDoubled;

        public bool IsCompleted => SaveValue != null && SaveValue.ModernQuestState == ModernQuestState.COMPLETE;

        public bool IsActive => SaveValue != null && SaveValue.ModernQuestState == ModernQuestState.IN_PROGRESS;

        /// <summary>
        /// Progress made so far on the saved end conditions.
        /// </summary>
        public int Value => SaveValue?.EndСonditions == null ? 0 : SaveValue.EndСonditions.Sum(c => c.Value);
    }
}
