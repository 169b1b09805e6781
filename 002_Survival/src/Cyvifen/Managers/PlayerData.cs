namespace Cyvifen.Managers
{
    /// <summary>
    /// A helper of the map scene, bound by MapInstaller as a single instance.
    /// </summary>
    public class PlayerData
    {
    }
}
