namespace Containers
{
    /// <summary>
    /// A storage a super storage can hold and open.
    /// </summary>
    public interface IOpenable : IStorage
    {
    }
}
