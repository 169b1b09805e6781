using System.Collections.Generic;
using DefaultNamespace.Data;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Keeps the start altitude correction calls; every method here is empty.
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

    }
}
