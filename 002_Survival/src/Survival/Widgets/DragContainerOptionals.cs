namespace Survival.Widgets
{
    /// <summary>
    /// The drag displays' options of the scene: how many cells each takes out of the count it builds
    /// (none unless set).
    /// </summary>
    public class DragContainerOptionals : IDragContainerOptionals
    {
        public float CellsRemovedAmount { get; set; }
    }
}
