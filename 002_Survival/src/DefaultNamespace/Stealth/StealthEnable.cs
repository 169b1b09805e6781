using Survival.Signals;

namespace DefaultNamespace.Stealth
{
    /// <summary>
    /// Stealth was turned on (true) or off (false).
    /// </summary>
    public class StealthEnable : Signal<bool>
    {
    }
}
