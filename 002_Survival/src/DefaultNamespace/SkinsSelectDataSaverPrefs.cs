namespace DefaultNamespace
{
    /// <summary>
    /// The skin selection saver the skins installer binds.
    /// </summary>
    public class SkinsSelectDataSaverPrefs : SkinsSelectDataSaver
    {
    }
}
