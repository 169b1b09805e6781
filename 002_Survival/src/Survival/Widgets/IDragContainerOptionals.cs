namespace Survival.Widgets
{
    /// <summary>
    /// How many of a drag display's cells are taken out of the count it builds.
    /// </summary>
    public interface IDragContainerOptionals
    {
        float CellsRemovedAmount { get; }
    }
}
