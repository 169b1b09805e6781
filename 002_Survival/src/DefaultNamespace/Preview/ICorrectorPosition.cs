/*
 * Supplies an offset vector that corrects a preview's position.
 */
using UnityEngine;

namespace DefaultNamespace.Preview
{
    public interface ICorrectorPosition
    {
        public Vector3 GetCorrection();
    }
}
