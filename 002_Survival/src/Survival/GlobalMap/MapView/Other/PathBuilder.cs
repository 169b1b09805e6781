/*
 * Builds a ribbon-drawn route under the path's transform from the children of Parrent, with one
 * point object per child in child order. Paint first clears what an earlier Paint made and applies
 * Spacing and Resolution to the path. It then gives each point a Ribbon sized by Size and showing
 * Image.
 */
namespace Survival.GlobalMap.MapView.Other {
    using System.Collections.Generic;
    using global::Helpers.Bezier;
    using UnityEngine;

    public class PathBuilder : PathCreator {
        [Header("Display")]
        public float Spacing;

        public float Size;
        public float Resolution;

        public Sprite    Image;
        public Transform Parrent;

        public override void Paint() {
            var controllers = new List<Transform>();
            for (var i = 0; i < Parrent.childCount; i++)
                controllers.Add(Parrent.GetChild(i));

            Clear();
            _path.Spacing = Spacing;
            _path.Resolution = Resolution;

            var position = new Vector3[controllers.Count];

            for (var i = 0; i < controllers.Count; i++) {
                var point = new GameObject("Point " + i);

                // The child's local position is used as the point's world position; assigning
                // parent afterwards keeps that world position.
                point.transform.position = controllers[i].localPosition;
                point.transform.parent = _path.transform;

                position[i] = _path.TranformTo(controllers[i].localPosition);
                var pivot = PivotType.Stretch;

                var ribbon = new Ribbon(PointType.Local, pivot, ScaleType.X, FaceType.Z, Size, false);

                ribbon.transform.SetParent(point.transform, false);
                ribbon.Image = Image;
                ribbon.Material = null;

                ribbon.RefreshVertexNormal();
            }
        }

        public override void Clear() {
            // Goes back to front because DestroyImmediate removes a child at once, which would
            // shift the indices still ahead.
            for (var i = _path.transform.childCount - 1; i >= 0; i--)
                DestroyImmediate(_path.transform.GetChild(i).gameObject);
        }
    }
}
