using InteractableDescription.Test;
using Survival.Signals;

namespace InteractableDescription.Signals
{
    /// <summary>
    /// An object's description is hidden.
    /// </summary>
    public class DescriptionHide : Signal<BaseObjectDescription>
    {
    }
}
