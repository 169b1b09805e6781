namespace InteractableDescription
{
    /// <summary>
    /// The descriptions' condition checker; DescriptionInstaller binds it and nothing calls it.
    /// </summary>
    public class CheckCondition
    {
    }
}
