using DefaultNamespace.Noise.Data;
using Survival.Signals;

namespace DefaultNamespace.Noise
{
    /// <summary>
    /// The anxiety of the enemies dropped.
    /// </summary>
    public class AnxietyDrop : Signal
    {
        /// <summary>Whether the player hides, set by the sender before it fires.</summary>
        public StealthType Value { get; set; }
    }
}
