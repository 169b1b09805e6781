using Survival.Signals;

namespace DefaultNamespace.Noise
{
    /// <summary>
    /// The anxiety of the enemies dropped.
    /// </summary>
    public class AnxietyDrop : Signal
    {
    }
}
