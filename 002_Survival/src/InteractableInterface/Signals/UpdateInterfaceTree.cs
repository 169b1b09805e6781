using Survival.Signals;

namespace InteractableInterface.Signals
{
    /// <summary>
    /// The interface tree changed and is to be refreshed.
    /// </summary>
    public class UpdateInterfaceTree : Signal
    {
    }
}
