namespace Installers
{
    /// <summary>
    /// A service of the game world that SurvivalInstaller binds.
    /// </summary>
    public class Boilers
    {
    }
}
