using Acme.Gui.Abstractions;

namespace DefaultNamespace
{
    /// <summary>
    /// The daily prize window's view (only bound by its resource).
    /// </summary>
    public class UltraModernDailyPrizeWindowPrefab : AbstractWindowPrefab
    {
    }
}
