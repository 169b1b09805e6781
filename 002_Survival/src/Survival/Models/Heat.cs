namespace Survival.Models
{
    /// <summary>
    /// The heat of a station.
    /// </summary>
    public class Heat
    {
    }
}
