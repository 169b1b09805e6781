namespace Other
{
    /// <summary>
    /// A helper bound as a single instance by the installers.
    /// </summary>
    public class PopupManager
    {
    }
}
