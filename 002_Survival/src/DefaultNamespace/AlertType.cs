namespace DefaultNamespace
{
    /// <summary>
    /// What an alert tells of: the first kill, or one of the kills after it.
    /// </summary>
    public enum AlertType
    {
        KillFirst,
        KillNext,
        WARNING
    }
}
