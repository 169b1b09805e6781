/*
 * Lets the inherited high-floor check pass at the preview's own spot, its transform position
 * lowered 0.01, and defers to the base check at every other position.
 */
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Preview
{
    public class NewBuildHelperInWater : NewBuildHelperForFloor
    {
        protected override bool CheckOnHighFloor(Vector3 position, Vector3 size)
        {
            var localOffset = transform.position - new Vector3(0, 0.01F, 0);
            var cost = Vector3.Distance(position, localOffset);
            if (Mathf.Approximately(cost, 0))
                return false;
            return base.CheckOnHighFloor(position, size);
        }
    }
}
