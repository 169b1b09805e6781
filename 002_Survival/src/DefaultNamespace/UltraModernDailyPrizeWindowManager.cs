using Acme.Gui.Abstractions;

namespace DefaultNamespace
{
    /// <summary>
    /// The daily prize's window (only opened by name).
    /// </summary>
    public class UltraModernDailyPrizeWindowManager : AbstractWindowManager
    {
    }
}
