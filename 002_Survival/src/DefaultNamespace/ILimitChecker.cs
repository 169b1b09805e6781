namespace DefaultNamespace
{
    /// <summary>
    /// Checks constructions against their limits.
    /// </summary>
    public interface ILimitChecker
    {
    }
}
