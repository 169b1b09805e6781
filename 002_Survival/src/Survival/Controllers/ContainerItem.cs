namespace Survival.Controllers
{
    /// <summary>
    /// A cell of a container in a group of items to add.
    /// </summary>
    public class ContainerItem
    {
    }
}
