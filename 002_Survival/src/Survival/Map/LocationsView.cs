/*
 * Holds the marker list handed to Listen and subscribes each marker, so a tap reports that
 * marker's Uid to one shared callback. Unlisten and ShowMarkers walk the same list.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;

namespace Survival.Map
{
    public partial class LocationsView : AbstractPanel
    {
        private List<MarkerView> _markers;
        
        public void Listen(Action<string> onMarker, List<MarkerView> markers)
        {
            // Unlisten and ShowMarkers read this field, so Listen must run before them.
            _markers = markers;
            
            foreach (var marker in _markers)
            {
                marker.Listen(onMarker);
            }
        }

        public override void Unlisten()
        {
            for (int i = 0; i < _markers.Count; i++)
            {
                _markers[i].Unlisten();
            }
        }

        public void ShowMarkers(bool state)
        {
            for (int i = 0; i < _markers.Count; i++)
            {
                _markers[i].Show(state);
            }
        }
    }
}
