namespace DropContainers
{
    /// <summary>
    /// A drop container as a view shows it: the drop container it stands for.
    /// </summary>
    public class DropContainerViewModel
    {
        public DropContainerComponent UiModel;
    }
}
