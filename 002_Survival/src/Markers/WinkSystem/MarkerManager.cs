namespace Markers.WinkSystem
{
    /// <summary>
    /// Named by the damage view's alias only; nothing calls it.
    /// </summary>
    public class MarkerManager
    {
    }
}
