using Acme.Gui.Abstractions;

namespace MainScreen.Calc
{
    /// <summary>
    /// The totals window of the main screen, entered by MapInstaller.
    /// </summary>
    public class CalcTotal : AbstractWindowManager
    {
    }
}
