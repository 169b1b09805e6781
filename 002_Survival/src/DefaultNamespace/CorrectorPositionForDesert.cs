/*
 * Supplies a zero correction, so positions corrected through ICorrectorPosition stay unchanged.
 */
using Construct.Model;
using DefaultNamespace.Preview;
using JetBrains.Annotations;
using UnityEngine;

namespace DefaultNamespace
{
    [UsedImplicitly]
    public class CorrectorPositionForDesert : ICorrectorPosition
    {
        public Vector3 GetCorrection()
        {
            return new Vector3(0, 0, 0);
        }
    }
}
