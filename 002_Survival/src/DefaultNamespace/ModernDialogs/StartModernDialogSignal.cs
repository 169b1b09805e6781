using Survival.Signals;

namespace DefaultNamespace.ModernDialogs
{
    /// <summary>
    /// A modern dialog is to start.
    /// </summary>
    public class StartModernDialogSignal : Signal
    {
    }
}
