/*
 * Creates, restyles and removes the route lines on the global map, tracking each by owner and path
 * type. Create instantiates a PathView styled for the type; for the player it may also show the
 * speed-up button, whose click calls the caller's onChange. Change restyles the owner's normal
 * route with the Other style and hides the player's button, and Delete destroys all of the owner's
 * lines.
 */
namespace Survival.GlobalMap.Pathway.View {
    using System;
    using System.Collections.Generic;
    using Markers.Models;
    using Survival.GlobalMap.Data;
    using Survival.GlobalMap.MapView.MapGenerator;
    using Survival.GlobalMap.MapView.Other;
    using Survival.GlobalMap.Pathway.Data;
    using UnityEngine;
    using Zenject;
    using Object = UnityEngine.Object;

    public class PathsViewer : MonoBehaviour {
        [SerializeField] private PathView       _pathView;
        [SerializeField] private MapSpeedUp     _mapSpeedUp;
        [Inject] private         PathViewSettings _pathViewSettings;
        [Inject] private         EnergyData       _energyData;
        [Inject] private         MapIslandGenerator _mapIslandGenerator;
        [Inject] private         PlayerView _playerView;

        private List<PathInfo> _createdPaths = new List<PathInfo>();

        public void Create(PathOwner owner, List<Vector3> points, MapPoint end,
                           PathType type, Action<PathOwner> onChange) {
            if (owner == PathOwner.Player)
                ShowSpeedUp(owner, points, end, type, onChange);

            var p = new PathInfo();
            p.Owner = owner;
            p.Type = type;
            p.View = Object.Instantiate(_pathView, transform);
            p.View.Initial(points, _pathViewSettings.GetViewSetting(type));
            _createdPaths.Add(p);
        }

        public void Change(PathOwner owner) {
            // Only the owner's first Normal route is restyled; with none, Find gives null and the
            // call throws.
            _createdPaths.Find(p => p.Owner == owner && p.Type == PathType.Normal)
                .View.Change(_pathViewSettings.GetViewSetting(PathType.Other));

            if (owner == PathOwner.Player) {
                _mapSpeedUp.Deactivate();
            }
        }

        public void Delete(PathOwner owner) {
            // Destroys the view inside the predicate, so each removed entry's object goes in the
            // same pass; other owners' entries stay.
            _createdPaths.RemoveAll(p => {
                if (p.Owner != owner) return false;

                Object.Destroy(p.View.gameObject);
                return true;
            });
        }

        private void ShowSpeedUp(PathOwner owner, List<Vector3> points, MapPoint end, PathType type,
                                 Action<PathOwner> onChange) {
            var data = _energyData.Get(owner);

            // The button appears only when the owner's energy data says speed-up is on.
            if (!data.IsSpeedUp) return;

            _playerView.AddIndex(_mapIslandGenerator.GetIndex(Marker.Type.Point));

            // The label shows the number of route points.
            _mapSpeedUp.Listen(points.Count);
            _mapSpeedUp.OnClickWhenClick += () => onChange(owner);
        }

        private class PathInfo {
            public PathOwner Owner;
            public PathType  Type;
            public PathView  View;
        }
    }
}
