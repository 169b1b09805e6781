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

        /// <summary>
        /// The running sequence: its saved state (told when it changes), its settings, its state
        /// now and the seconds left in that state; TakePrize claims its prize.
        /// </summary>
        ModernQuestsSequenceData Data { get; }
        Data.ModernQuestsLinkValue Config { get; }
        void TakePrize();
        SequenceState GetState();
        long GetTimer(SequenceState state);
    }

    /// <summary>
    /// Counting the days, the prize to take, or waiting for the next sequence.
    /// </summary>
    public enum SequenceState
    {
        Start,
        TakePrize,
        WaitNextPrize
    }
}
