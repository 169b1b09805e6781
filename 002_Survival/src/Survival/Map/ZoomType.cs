namespace Survival.Map
{
    /// <summary>
    /// How the map's zoom-out button shows.
    /// </summary>
    public enum ZoomType
    {
        Disable,
        RedPoint
    }
}
