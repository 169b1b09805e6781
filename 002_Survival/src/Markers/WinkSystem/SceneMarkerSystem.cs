namespace Markers.WinkSystem
{
    /// <summary>
    /// The scene's marker system; the enemies, damage views and garden beds hold it but call
    /// nothing on it.
    /// </summary>
    public class SceneMarkerSystem
    {
    }
}
