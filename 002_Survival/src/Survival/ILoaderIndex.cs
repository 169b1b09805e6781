namespace Survival
{
    /// <summary>
    /// Something spawned from one of several model roots: Index is how many there are.
    /// </summary>
    public interface ILoaderIndex
    {
        int Index { get; }
    }
}
