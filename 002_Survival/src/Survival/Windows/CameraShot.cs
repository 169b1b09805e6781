namespace Survival.Windows
{
    /// <summary>
    /// Far is 0, so a CameraShot field that is never set means Far.
    /// </summary>
    public enum CameraShot
    {
        Far,
        Close,
        /// <summary>
        /// The whole map.
        /// </summary>
        Map
    }
}
