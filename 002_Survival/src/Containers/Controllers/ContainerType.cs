namespace Containers.Controllers
{
    /// <summary>
    /// The kind of a container a stack is made for.
    /// </summary>
    public enum ContainerType
    {
        PlayerBigBackpack
    }
}
