namespace Survival.Controllers
{
    /// <summary>
    /// Keeps the player's stations and their processes.
    /// </summary>
    public class StationManager
    {
    }
}
