namespace Survival.Controllers
{
    /// <summary>
    /// Raises the player's level.
    /// </summary>
    public interface ILevelController
    {
        void IncrimentLevel();
    }
}
