namespace Survival.StationsUpgrades
{
    /// <summary>
    /// Tells whether a station upgrade can be had for free.
    /// </summary>
    public class FreeUpgrade
    {
    }
}
