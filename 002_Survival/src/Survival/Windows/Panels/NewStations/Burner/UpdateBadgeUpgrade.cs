namespace Survival.Windows.Panels.NewStations.Burner
{
    /// <summary>
    /// The upgrade badges are counted again.
    /// </summary>
    public class UpdateBadgeUpgrade
    {
    }
}
