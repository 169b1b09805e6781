namespace Installers
{
    /// <summary>
    /// The player's skins, as a service of the game world.
    /// </summary>
    public interface ISkinService
    {
    }

    public class SkinService : ISkinService
    {
    }
}
