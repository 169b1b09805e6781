namespace Markers.WinkSystem.View
{
    /// <summary>
    /// The turn of the map about its Z axis; markers on the map turn their canvas against it.
    /// </summary>
    public static class MapController
    {
        public static float MapRotateZ;
    }
}
