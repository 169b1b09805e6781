using System.Collections.Generic;
using DefaultNamespace.Data;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Keeps the start altitude correction calls; the altitude ones (SetFirstAlt, SetGroundFloor,
    /// ShiftAlt) are empty.
    /// </summary>
    public class StartAltCorrection
    {
        private readonly FlyView _flyView;

        private List<NewBuildFullValue> _buildings;

        public void SetFirstAlt(float y)
        {
        }
        public void SetGroundFloor(List<NewBuildFullValue> buildings)
        {
        }

        public void ShiftAlt()
        {
            // Returns at once and never shifts the altitude.
            return;
        }

        private float FindShift(Vector3 pos)
        {
            float height = 0;
            return height;
        }

        private bool _withPreview;

        /// <summary>
        /// Puts the correction point under the preview, at the height of the locations' point.
        /// </summary>
        public void LocatePositions(Transform correctPosition, Vector3 locationsPosition, Transform preview, bool isStart)
        {
            correctPosition.position = new Vector3(preview.position.x, locationsPosition.y, preview.position.z);
        }

        public void SetPreview() => _withPreview = true;

        public void SetNoPreview() => _withPreview = false;

        /// <summary>
        /// Forgets the buildings whose ground was corrected.
        /// </summary>
        public void Erase() => _buildings = null;


        /// <summary>
        /// Starts the correction of the altitude.
        /// </summary>
        public void Start() => ShiftAlt();
    }
}
