using Survival.Signals;

namespace DefaultNamespace.Noise
{
    /// <summary>
    /// The anxiety of the enemies reached (true) or left (false) its maximum.
    /// </summary>
    public class AnxietyMax : Signal<bool>
    {
    }
}
