using System;
using UnityEngine;

namespace InteractableDescription.NewDescriptions
{
    /// <summary>
    /// An object with a description was clicked: the object and how (down, short or long click).
    /// </summary>
    public class NewDescriptionsSignal
    {
        public Action<GameObject, ClickType> onLongClick;
    }
}
