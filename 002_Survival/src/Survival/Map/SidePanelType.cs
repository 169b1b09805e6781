namespace Survival.Map
{
    /// <summary>
    /// What the side panel shows.
    /// </summary>
    public enum SidePanelType
    {
        Text
    }
}
