namespace InteractableDescription.Component
{
    /// <summary>
    /// The tutorial's notification of a station (named only by the description prefabs' binding).
    /// </summary>
    public class TutorialNotification
    {
    }
}
