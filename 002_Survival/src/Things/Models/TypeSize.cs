namespace Things.Models
{
    /// <summary>
    /// How big a thing is, and how rarely it drops.
    /// </summary>
    public enum TypeSize
    {
        S,
        M,
        L
    }

    public enum TypeDropRate
    {
        Default,
        Rare
    }
}
