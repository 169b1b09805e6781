using Acme.Gui.Abstractions;

namespace Cyvifen.Managers
{
    /// <summary>
    /// A window manager of the purchase popup, entered by MapInstaller.
    /// </summary>
    public class FloatObjectManager : AbstractWindowManager
    {
    }
}
