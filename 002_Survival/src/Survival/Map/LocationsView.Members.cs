namespace Survival.Map
{
    public partial class LocationsView
    {
        /// <summary>
        /// Fades the map's markers out as the view zooms into a location.
        /// </summary>
        public void FadeOutMap()
        {
            ShowMarkers(false);
        }
    }
}
