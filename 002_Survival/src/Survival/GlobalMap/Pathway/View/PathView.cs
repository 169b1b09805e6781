/*
 * Shows one route as a line renderer styled from PathViewSettingsData and scrolls its texture
 * every frame so the line appears to flow.
 */
namespace Survival.GlobalMap.Pathway.View {
    using System.Collections.Generic;
    using Data;
    using Helpers;
    using UnityEngine;

    public class PathView : MonoBehaviour {
        [SerializeField] private LineRenderer _lineRenderer;
        [SerializeField] private float        _speed;

        public void Initial(List<Vector3> path, PathViewSettingsData settings) {
            _lineRenderer.positionCount = path.Count;
            _lineRenderer.SetPositions(path.ToArray());
            _lineRenderer.widthCurve = settings.WidthCurve;
            _lineRenderer.colorGradient = settings.Gradient;
            _lineRenderer.textureMode = settings.TextureMode;
            _lineRenderer.sharedMaterial = settings.Material;
            // Reading material gives this renderer its own copy of the shared material, mirrored
            // horizontally here; sharedMaterial then returns that copy, so scrolling moves only
            // this line.
            _lineRenderer.material.SetTextureScale(PropertyNames.MainTex0, new Vector2(-1, 1));
        }

        public void Change(PathViewSettingsData settings) {
            _lineRenderer.widthCurve = settings.WidthCurve;
            _lineRenderer.colorGradient = settings.Gradient;
            _lineRenderer.textureMode = settings.TextureMode;
        }

        /// <summary>
        /// The offset grows by _speed per second: at 0.5, two seconds shift the texture by one full
        /// repeat. Change keeps the material, so scrolling carries on.
        /// </summary>
        private void LateUpdate() {
            var mat = _lineRenderer.sharedMaterial;

            var offset = mat.GetTextureOffset(PropertyNames.MainTex0);
            offset.x += Time.deltaTime * _speed;
            mat.SetTextureOffset(PropertyNames.MainTex0, offset);
        }
    }
}
