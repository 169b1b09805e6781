namespace Survival.Controllers
{
    /// <summary>
    /// Keeps what the player has selected in the containers.
    /// </summary>
    public partial class SelectionManager
    {
    }
}
