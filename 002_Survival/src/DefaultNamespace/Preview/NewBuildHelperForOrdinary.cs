/*
 * Places ordinary pieces on a 15 grid. A piece is accepted when nothing blocks it from above and a
 * foundation lies below its centre and below at least one corner.
 */
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Preview
{
    public class NewBuildHelperForOrdinary : AbstractBuildHelper
    {
        public override Vector3 ToGrid(Vector3 hit, NewConstructionsValue construction)
        {
            const float grid = 15F;
            var gridSize = construction.nodeSize;
            
            // All three components are scaled by 15, and x and z are not rounded. With nodeSize
            // 15, hit (30, 0, 15) gives (37.5, 0, 22.5).
            return new Vector3(hit.x / gridSize, hit.y, hit.z / gridSize) * grid + new Vector3(7.5F, 0, 7.5F);
        }
        
        public override bool CheckPlace(Vector3 position, Vector3 size)
        {
            if (CheckOnHighFloor(position, size))
                return false;
            return HasFoundationBelowBy4Points(position, size);
        }

        private bool HasFoundationBelowBy4Points(Vector3 position, Vector3 size)
        {
            // A piece at ground level needs no foundation.
            if (Mathf.Approximately(position.y, 0))
                return true;

            var hasFoundationBelow = HasFoundationBelow(position);
            var scale = _trigger.ConstructionsValue.scale;
            
            // Corners sit 0.25 times the construction scale from the centre, which is 7.5 for
            // scale 30.
            var offset = 0.25F * scale;
            return hasFoundationBelow && 
                   (HasFoundationBelow(position + new Vector3(offset, 0, offset)) ||
                   HasFoundationBelow(position + new Vector3(-offset, 0, offset)) ||
                   HasFoundationBelow(position + new Vector3(-offset, 0, -offset)) ||
                   HasFoundationBelow(position + new Vector3(offset, 0, -offset)));
        }

        private bool HasFoundationBelow(Vector3 position) => _data.PreviousFloorDataWithScale(position, size)
            .Exists(_ =>
            {
                // A height of 0, or any height other than the piece's own, counts as support.
                if (Mathf.Approximately(_, 0))
                    return true;
                return !Mathf.Approximately(position.y, _);
            });
    }
}
