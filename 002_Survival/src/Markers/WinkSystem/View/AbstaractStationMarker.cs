using System;
using Markers.WinkSystem.StationProgress;
using UnityEngine;

namespace Markers.WinkSystem.View
{
    /// <summary>
    /// A marker over a station that shows its progress. MarkType is the station kind the prefab
    /// is chosen by; MapMarkType and PionterHintPosition are copied from the station when the
    /// marker is made. Each kind of station marker draws its icon, its alpha and its progress.
    /// </summary>
    public abstract class AbstaractStationMarker : AbstractListenMarker
    {
        [SerializeField] private string _markType;

        public string MarkType => _markType;

        public string MapMarkType;

        public Vector3 PionterHintPosition;

        public abstract void SetIcon(string iconName);

        protected abstract void SetIconAlpha(float alphaIcon);

        public abstract void SetData(DataFromLongEntry data);

        public abstract void SetData(long second, float progress);

        public abstract bool SetData(StationProgress.StationProgress data);

        protected virtual void Init()
        {
        }

        protected virtual void PostLateUpdate()
        {
        }

        protected virtual void PostDone(bool isDone)
        {
        }

        /// <summary>
        /// The icon fades out towards the far limit of the marker's distance.
        /// </summary>
        public override bool PostLookAt(Vector3 direction, float sqrMagnitude, Vector3 camForvard, Vector3 uvCoord)
        {
            SetIconAlpha(1f - Mathf.InverseLerp(_minSqrDistance, _maxSqrDistance, sqrMagnitude));
            return true;
        }

        private void LateUpdate()
        {
            if (_show)
                PostLateUpdate();
        }
    }
}
