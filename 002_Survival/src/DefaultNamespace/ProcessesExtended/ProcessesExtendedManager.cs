namespace DefaultNamespace.ProcessesExtended
{
    /// <summary>
    /// Manages the extended processes of the stations.
    /// </summary>
    public class ProcessesExtendedManager
    {
    }
}
