namespace Containers
{
    /// <summary>
    /// A container's content changed.
    /// </summary>
    public class ChangeContainer
    {
    }
}
