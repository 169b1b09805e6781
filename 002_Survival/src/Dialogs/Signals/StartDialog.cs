using Survival.Signals;

namespace Dialogs.Signals
{
    /// <summary>
    /// Starts the dialog bound to an event uid.
    /// </summary>
    public class StartDialog : Signal<string>
    {
    }
}
