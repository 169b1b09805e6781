namespace InteractableDescription.Views.Helpers
{
    /// <summary>
    /// The description shown beside a slot or an effect: the object that describes (the hint
    /// component sits on it).
    /// </summary>
    public class DescriptionService : UnityEngine.MonoBehaviour
    {
        public UnityEngine.Component DescribingService => this;
    }
}
