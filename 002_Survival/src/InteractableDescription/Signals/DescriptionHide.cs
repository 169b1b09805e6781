using System;
using InteractableDescription.Test;
using Survival.Signals;

namespace InteractableDescription.Signals
{
    /// <summary>
    /// An object's description is hidden.
    /// </summary>
    public class DescriptionHide : Signal<BaseObjectDescription>
    {
        public void Unsubscribe(Action<BaseObjectDescription> listener) => Unlisten(listener);
    }
}
