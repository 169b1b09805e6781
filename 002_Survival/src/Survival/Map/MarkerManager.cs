/*
 * Manages the location markers on the map and turns marker picks or look-at requests into zoom-in
 * signals. Listen shows every marker and subscribes Focus to the look-at signal. Both Focus and
 * OnMarker look up a location by uid in _locations. OnMarker also fades the map out, and Focus
 * falls back to the first location when the uid does not match.
 */
using System.Collections.Generic;
using DG.Tweening;
using Acme.Gui.Interfaces;
using Acme.Localization.Controllers;
using UnityEngine;
using Survival.Signals;
using Survival.Windows;


namespace Survival.Map
{
    public class MarkerManager : IMap, IPanel
    {
        private readonly LocationsDb _dataBase;
        private readonly LocationsView _view;
        private readonly MapSignals.ZoomIn _zoomIn;
        private readonly MapSignals.LookAt _lookAt;
        private readonly LocationFactory _factory;
        private readonly List<MarkerView> _markers;

        private Camera _markerCamera;
        private bool _initialized;
        private List<ILocation> _locations;
        private object _panels;
        private bool _isMarkerVisible;

        public string Uid => string.Empty;

        public void Attach(Transform parent)
        {
            _view.Attach(parent);
        }

        public void Detach()
        {
            _view.Detach();
        }

        public void Listen()
        {
            ShowMarkers(true);
            _lookAt.Listen(Focus);
        }

        public void Unlisten()
        {
            _lookAt.Detach(Focus);
        }

        public void ShowMarkers(bool state)
        {
            // The visibility flag is recorded before each marker's GameObject is switched on or
            // off.
            _isMarkerVisible = state;
            
            for (var index = 0; index < _markers.Count; index++)
            {
                _markers[index].gameObject.SetActive(state);
            }
        }

        private void OnMarker(string uid)
        {
            _view.FadeOutMap();
            // List.Find returns null when no uid matches. OnMarker has no fallback, so the lookup
            // result is sent as is.
            _zoomIn.Send(_locations.Find(f => f.Uid == uid));
        }

        public void Focus(string uid)
        {
            var location = _locations.Find(f => f.Uid == uid);
            // With three locations and an unknown uid, the first location is focused. With an
            // empty list, nothing is sent.
            if (location == null && _locations.Count > 0)
            {
                location = _locations[0];
            }
            
            if (location != null)
            {
                _zoomIn.Send(location);
            }
        }
    }
}
