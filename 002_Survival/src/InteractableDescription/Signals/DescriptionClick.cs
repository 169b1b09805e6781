using System;
using InteractableDescription.Test;
using Survival.Signals;

namespace InteractableDescription.Signals
{
    /// <summary>
    /// An object with a description was clicked; every other open description hides.
    /// </summary>
    public class DescriptionClick : Signal<BaseObjectDescription>
    {
        public void Unsubscribe(Action<BaseObjectDescription> listener) => Unlisten(listener);
    }
}
