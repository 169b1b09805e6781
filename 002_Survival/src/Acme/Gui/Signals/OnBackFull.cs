using Acme.Signals;

namespace Acme.Gui.Signals
{
    /// <summary>
    /// Back out of a whole chain of windows at once.
    /// </summary>
    public class OnBackFull : AbstractSignal
    {
    }
}
