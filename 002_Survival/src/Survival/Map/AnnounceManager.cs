namespace Survival.Map
{
    /// <summary>
    /// Manages the announcements of the map.
    /// </summary>
    public class AnnounceManager : System.IDisposable
    {
        /// <summary>
        /// Holds nothing to release yet.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
