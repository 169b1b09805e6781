namespace DefaultNamespace
{
    /// <summary>
    /// Marks a bridge's collider, which ground casts pass through.
    /// </summary>
    public interface IBridge
    {
    }
}
