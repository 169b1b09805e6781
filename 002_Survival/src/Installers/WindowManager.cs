namespace Installers
{
    /// <summary>
    /// The window entry point the installers restrict their window bindings to (WhenInjectedInto).
    /// </summary>
    public class WindowManager
    {
    }
}
