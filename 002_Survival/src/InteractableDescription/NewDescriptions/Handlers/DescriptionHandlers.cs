using UnityEngine;

namespace InteractableDescription.NewDescriptions.Handlers
{
    /// <summary>
    /// The standard handler: an item known by its object's name.
    /// </summary>
    public class StandartDescriptionHandler : ItemHandler
    {
    }

    /// <summary>
    /// Named only by the installer's binding: claims no object.
    /// </summary>
    public class StackedDescriptionHandler : IDescriptionHandler
    {
        public bool Check(GameObject go) => false;

        public void Act(GameObject go, ClickType clickType)
        {
        }
    }

    /// <summary>
    /// Named only by the installer's binding: claims no object.
    /// </summary>
    public class PlayerTagDescriptionHandler : StackedDescriptionHandler
    {
    }

    /// <summary>
    /// Named only by the installer's binding: claims no object.
    /// </summary>
    public class ObjectTagDescriptionHandler : StackedDescriptionHandler
    {
    }
}
