namespace Containers
{
    /// <summary>
    /// The kinds of cell containers a click filter tells apart (the collector's output).
    /// </summary>
    public enum ContainersTypesEnum
    {
        None,
        Collector
    }
}
