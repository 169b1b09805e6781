using InteractableDescription.Enums;

namespace InteractableDescription.Views
{
    /// <summary>
    /// The description window of an interactable object (named only by the description prefabs' binding).
    /// </summary>
    public class InteractableObjectDescription : BaseDescription
    {
        public override DescriptionType Type => DescriptionType.DescriptionWindow;
    }
}
