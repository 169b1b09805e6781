namespace Survival.Map
{
    /// <summary>
    /// Manages the panel of the map events.
    /// </summary>
    public class EventPanelManager : System.IDisposable
    {
        private readonly EventPanel _view;

        /// <summary>
        /// Shows the panel's zoom-out button on the whole map, hides it while zoomed in.
        /// </summary>
        public void SetActiveZoomOutButton(bool active) => _view.SetActiveZoomOutButton(active);

        public void Dispose() => _view.Unlisten();
    }
}
