namespace Containers.Controllers
{
    /// <summary>
    /// The parts of a container a cell is looked for in.
    /// </summary>
    public enum ContainerTypes
    {
        Items
    }
}
