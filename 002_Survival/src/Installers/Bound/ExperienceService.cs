namespace Installers
{
    /// <summary>
    /// The player's experience, as a service of the game world.
    /// </summary>
    public interface IExperienceService
    {
    }

    public class ExperienceService : IExperienceService
    {
    }
}
