namespace DefaultNamespace.IO
{
    /// <summary>
    /// Where a request for the server's time is: not asked, waiting for the answer, answered.
    /// </summary>
    public enum TimeLoaderState
    {
        NONE,
        IN_PROGRESS,
        DONE
    }
}
