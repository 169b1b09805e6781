namespace Installers
{
    /// <summary>
    /// The window the installers restrict their window prefab bindings to (WhenInjectedInto).
    /// </summary>
    public class Window2048
    {
    }
}
