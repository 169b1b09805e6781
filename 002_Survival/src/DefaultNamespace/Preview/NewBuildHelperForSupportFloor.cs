/*
 * Accepts a support floor beside a ladder. CheckPlace rejects on the inherited low and high checks
 * and on a clash with pieces at the same height. It then requires an overlapping ladder floor at
 * this height or 7.5 below, or a nearby defence, and no floor 7.5 above. NoFloorAbove runs only
 * after the ladder test passes, and it also passes AABB renderer filters as a side effect.
 */
using System.Linq;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Preview
{
    public class NewBuildHelperForSupportFloor : NewBuildHelperForLadder
    {
        public override bool CheckPlace(Vector3 position, Vector3 size)
        {
            if (CheckOnLowFloor(position, size))
                return false;
            if (CheckOnHighFloor(position, size))
                return false;

            if (!CheckOnGroundFloor(position, size))
                return false;
            
            return IsDataCollideWithLadderAndNear(size, position) && NoFloorAbove(position, size);
        }

        private bool IsDataCollideWithLadderAndNear(Vector3 mySize, Vector3 pos)
        {
            bool CheckForFloor(float height)
            {
                // ContainsKey compares heights exactly, so y and y - 7.5 must match stored keys
                // exactly. For example, y 15 looks up 15 and 7.5.
                if (!DataCollectionLadder.Instance.FloorCollection.ContainsKey(height))
                    return false;
                var buildings = DataCollectionLadder.Instance.FloorCollection[height];
                
                if (buildings.Any(_ => _.AABB1.Check(pos, mySize)))
                    return true;
                return DataCollectionLadder.Instance.CheckForNearDefense(pos);
            }
            var y = pos.y;
            return CheckForFloor(y) || CheckForFloor(y - 7.5F);
        }
        
        private bool NoFloorAbove(Vector3 position, Vector3 size)
        {
            // When a floor 7.5 above exists, boxes at this height sized about 30 by 7.5 by 30 are
            // passed to SetAABBRenderer before the rejection.
            _data.PreviousFloorDataWithScale(position, size)
                .Where(_ => _.Approximately(position.y + 7.5F))
                .ForAll(_ => _data.SetAABBRenderer(__ => 
                    __.Position.y.Approximately(position.y) && __.Scale.x > 30f && __.Scale.x < 31 && __.Scale.z > 30f &&
                    __.Scale.z < 31 && __.Scale.y > 7 && __.Scale.y < 8));
            return !_data.PreviousFloorDataWithScale(position, size)
                .Any(_ => _.Approximately(position.y + 7.5F));
        }

        private bool CheckOnGroundFloor(Vector3 position, Vector3 size)
        {
            var mySize = size;
            const float otherSize = 7.5F;
            const float maxXposition = 15F;

            bool success = true;

            // Heights equal to the piece's own or to 0 are skipped, and buildings found from the
            // rest are compared only when they share the piece's y.
            _data.PreviousFloorDataWithScale(position, size).Where(_ => !Mathf.Approximately(_, position.y))
                .Where(_ => !Mathf.Approximately(_, 0.0F)).ForAll(item =>
                {
                    _data.GetDataKeyForBuildingWithListForData(item).ForAll(_ => _.ForAll(__ =>
                    {
                        var otherY = __.Position.y;

                        if (!Mathf.Approximately(position.y, otherY) || position.CheckZero() || __.Position.CheckZero())
                            return;
                        var difX = Mathf.Abs(__.Position.x - position.x);
                        var difZ = Mathf.Abs(__.Position.z - position.z);
                        // The same x and z means the cell is taken. A neighbour 15 to 16 away on x
                        // rejects a piece 7.5 deep on z, and likewise on z for a piece 7.5 wide on
                        // x.
                        if (difX + difZ < 0.01F)
                        {
                            success = false;
                            return;
                        }
                        if (difX >= maxXposition && difX < maxXposition + 1F && Mathf.Abs(mySize.z - otherSize) < float.Epsilon ||
                        difZ >= maxXposition && difZ < maxXposition + 1F && Mathf.Abs(mySize.x - otherSize) < float.Epsilon)
                            success = false;
                    }));
                });
            
            return success;
        }

        private bool IsWrongFloor(Vector3 position)
        {
            var floors = DataCollectionLadder.Instance.FloorCollection;
            return floors.Keys.Any(_ => Mathf.Approximately(_, position.y));
        }
    }
}
