/*
 * Builds map marker objects from prefabs: station icons, sprite icons, clickable dot listeners and
 * bare dots. Each one is made by the shared generic Create helper, which parents it under the data
 * root and then calls ChangeOn and SetDistance. CreateStation and Create both end by calling
 * CreateDot. As a result, every icon gets a companion DotListenMarker and a DotMarker placed 0.35
 * units above the root, and the listener targets that dot. Mark type and hint position are copied
 * from data.Component.Data.
 */
using Markers.WinkSystem.Data;
using Markers.WinkSystem.Interfaces;
using Markers.WinkSystem.View;
using UnityEngine;
using Survival.Views;
using System;
using Movement = Survival.Views.Movement;

namespace Markers.WinkSystem
{
    public class SpriteMarkerFabric
    {
        private readonly StationSequenceMarker _stationSequenceMarker;
        private readonly StationMarker _stationMarker;
        private readonly DropContainerMarker _dropContainerMarker;
        private readonly SpriteMarker _spriteMarker;
        private readonly DotMarker _dotMarker;
        private readonly DotListenMarker _dotListenMarker;
        private readonly MarkerSettingsData _markerSettingsData;
        private readonly Movement _movement;

        public void CreateStation(
            WinkMakerData data,
            Action onClick,
            out AbstaractStationMarker icon,
            out DotMarker dot,
            bool isOn,
            string stationKind
        )
        {
            var prefab = GetPrefab(stationKind);
            // Station icons show from 30 up to the movement's station distance. This helper takes
            // min before max, while SetDistance takes max first.
            icon = Create(prefab, data.Root, data.Pivot, 30, _movement.DistanceOfStationsToShow, isOn);
            // The chosen prefab must be a MoveToInteractiveNodeMarker, because for any other type
            // this cast throws InvalidCastException.
            var moveToNodeMarker = (MoveToInteractiveNodeMarker)icon;
            // Only roots that carry an InteractiveFurnaceComponent get it passed to the marker.
            if (data.Root.TryGetComponent(out InteractiveFurnaceComponent interactiveFurnaceComponent))
            {
                moveToNodeMarker.Construct(interactiveFurnaceComponent);
            }
            icon.MapMarkType = data.Component.Data.MarkType;
            icon.PionterHintPosition = data.Component.Data.PionterHintPosition;
            icon.Listen(onClick);
            // The listener icon made by CreateDot is discarded, and only its dot is returned to
            // the caller.
            CreateDot(data, onClick, out _, out dot, isOn);

            if (icon is MoveToInteractiveNodeMarker)
            {
                dot.RaiseSprite();
            }
        }

        /// <summary>
        /// Linear search over StationMarks with an exact, case-sensitive string match on MarkType,
        /// where the first match wins. With no match it logs the kind and falls back to the default
        /// station prefab.
        /// </summary>
        private AbstaractStationMarker GetPrefab(string stationKind)
        {
            foreach (var prefab in _markerSettingsData.StationMarks)
            {
                if (stationKind == prefab.MarkType)
                {
                    return prefab;
                }
            }
            Debug.Log($"NO PREFAP {stationKind}");
            return _stationMarker;
        }

        public void Create(
            WinkMakerData data,
            Action onClick,
            out SpriteMarker icon,
            out DotMarker dot,
            bool isOn
        )
        {
            var t = data.Component.Data;
            // Drop markers use the container prefab and all others use the generic sprite prefab.
            // Both show from 30 to 1000, which are stored as 900 and 1,000,000.
            var prefab = t.IsDropMarker ? _dropContainerMarker : _spriteMarker;
            icon = Create(prefab, data.Root, data.Pivot, 30, 1000, isOn: isOn);
            icon.Listen(onClick);
            icon.PointIndex = t.PontIndex;
            icon.MapMarkType = t.MarkType;
            icon.PionterHintPosition = t.PionterHintPosition;
            CreateDot(data, onClick, out _, out dot, isOn);
        }

        public void CreateDot(
            WinkMakerData data,
            Action onClick,
            out DotListenMarker icon,
            out DotMarker dot,
            bool isOn,
            bool withPure = true
        )
        {
            icon = Create(_dotListenMarker, data.Root, data.Pivot, 20, 1000, isOn);
            icon.Listen(onClick);
            // The bare dot is parented to the root and placed 0.35 above the root's position, not
            // at data.Pivot, and it starts switched off.
            CreatePureDot(data.Root.gameObject, data.Root.position + new Vector3(0, 0.35f, 0), out var point);
            icon.SetTarget(point.gameObject, point.transform);
            dot = point;
            // Both callers in this class leave withPure at its default of true.
            dot.SetDot(withPure);
            dot.MapMarkType = data.Component.Data.MarkType;
        }

        public void CreatePureDot(GameObject root, Vector3 pivot, out DotMarker dot)
        {
            dot = Create(_dotMarker, root.transform, pivot, 20, 1000, isOn: false);
        }

        /// <summary>
        /// The clone is either placed at the world point or snapped to the parent's position with
        /// identity local rotation. Scale is uniform and defaults to 1.
        /// </summary>
        private T Create<T>(T markPref,
            Transform parent,
            Vector3 point,
            float min,
            float max,
            bool isOn,
            bool isTransparent = false,
            float scale = 1,
            bool isWorldPosition = true) where T : AbstractSpriteMarker
        {
            var marker = UnityEngine.Object.Instantiate(markPref, parent);

            if (isWorldPosition)
            {
                marker.transform.position = point;
            }
            else
            {
                marker.transform.position = parent.position;
                marker.transform.localRotation = Quaternion.identity;
            }

            marker.ChangeOn(isOn);
            // The arguments are swapped here to match SetDistance(max, min). For min 20 and max
            // 1000, the stored squares are 400 and 1,000,000.
            marker.SetDistance(max, min);
            marker.transform.localScale = new Vector3(scale, scale, scale);
            return marker;
        }
    }
}
