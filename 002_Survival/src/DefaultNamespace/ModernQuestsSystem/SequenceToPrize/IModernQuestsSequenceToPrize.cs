using DefaultNamespace.ModernQuestsSystem.SequenceToPrize.Data.SaveData;
namespace DefaultNamespace.ModernQuestsSystem.SequenceToPrize
{
    /// <summary>
    /// Works on a quest chain by uid: read its saved state, check its wait timer, and claim its
    /// prize.
    /// </summary>
    public interface IModernQuestsSequenceToPrize
    {
        ModernQuestsSequenceSaveValue Get(string uid);
        void CheckEndWaitTime(string uid);
        /// <summary>
        /// Returns a string for the prize that was taken.
        /// </summary>
        string TakePrize(string uid);
    }
}
