namespace UI
{
    /// <summary>
    /// A signal MapInstaller declares on the map scene's signal bus.
    /// </summary>
    public class ShowObject
    {
    }
}
