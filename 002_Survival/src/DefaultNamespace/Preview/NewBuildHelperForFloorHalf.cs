/*
 * Works out which absolute heights a half-floor piece can take at a cursor position and leaves
 * them in Angles. CheckPlace clears Angles and rejects through the inherited low and high floor
 * checks. AddFirstHalf then adds heights from the static POSSIBLE_ANGLES table for free neighbour
 * cells, and AddSecondHalf adds at most one stacked height from floor data and sorts the list.
 * CheckOnGroundFloor drops heights whose footprint is taken. Placement succeeds when at least one
 * height survives, and callers read Angles afterwards.
 */
using System.Collections.Generic;
using DefaultNamespace.Data;
using UnityEngine;

namespace DefaultNamespace.Preview
{
    public class NewBuildHelperForFloorHalf : NewBuildHelperForFloor
    {
        /// <summary>
        /// Maps each of 16 horizontal neighbour offsets to heights relative to the cursor y. The
        /// static constructor fills it once, and AddFirstHalf reads it.
        /// </summary>
        public static readonly Dictionary<Vector3, List<float>> POSSIBLE_ANGLES;
        
        /// <summary>
        /// Holds the candidate absolute heights from the latest CheckPlace call. AddSecondHalf
        /// sorts them ascending, and the removals in CheckOnGroundFloor keep that order.
        /// </summary>
        public readonly List<float> Angles = new List<float>();
        
        private readonly NewBuildData _data;
        
        /// <summary>
        /// Each base check returns true when placement is blocked, so any hit rejects. The last
        /// line adds heights, tests them against the footprint and reports success.
        /// </summary>
        public override bool CheckPlace(Vector3 position, Vector3 size)
        {
            // Cleared first because every later step only appends to, or removes from, what the
            // previous call left.
            Angles.Clear();
            if (CheckOnLowFloor(position, size))
                return false;
            if (CheckOnHighFloor(position, size))
                return false;
            // Both Add methods return true, so the ground check always runs. It returns true only
            // when Angles is empty, so the negation means one or more heights are left.
            return AddFirstHalf(position, size) && AddSecondHalf(position) && !CheckOnGroundFloor(position, size);
        }

        protected override bool CheckOnGroundFloor(Vector3 position, Vector3 size)
        {
            var mySpawnPosition = position;
            var startAngle = mySpawnPosition.y;
            RemoveRepetitiveAngles();
            for (int i = 0; i < Angles.Count; i++)
            {
                var x = Angles[i];
                // The candidate height is absolute and replaces the cursor height.
                position.y = x;
                bool IsEmptyForList(Vector3 positionInList) =>
                    _data.IsEmptyWithScale(positionInList + position, size);

                // Every footprint cell for this size, offset by the candidate position, must pass
                // IsEmptyWithScale, or the height is dropped.
                var list = FooterBuildType.SIZES[size];
                if (list.TrueForAll(IsEmptyForList))
                    continue;
                // After RemoveAt the next height slides into slot i, so i is stepped back to test
                // it. Removing index 0 of three sets i to -1, and the loop increment brings it
                // back to 0.
                Angles.RemoveAt(i);
                if (Angles.Count >= 1)
                    i--;
                else
                    break;
            }
            
            // True signals that no height is usable, in the same sense as the base checks, which
            // return true for a blocked spot.
            return Angles.Count < 1;
        }
        
        private bool AddFirstHalf(Vector3 position, Vector3 size)
        {
            // A direction is skipped when IsEmptyWithScale fails at the neighbour at cursor
            // height. Otherwise, each relative height that passes at the neighbour, raised to
            // startY plus that height, is added. Direction (15, 0, 15) carries {0, 15}, so a
            // cursor at y 7.5 can add 7.5 and 22.5.
            var key = POSSIBLE_ANGLES.Keys;
            var startY = position.y;
            foreach (var direction in key)
            {
                if (!_data.IsEmptyWithScale(position + direction, size))
                    continue;
                var list = POSSIBLE_ANGLES[direction];
                for (int i = 0; i < list.Count; i++)
                {
                    var x = list[i];
                    var y = startY + x;
                    var cal = position + direction;
                    cal.y = y;
                    if(!_data.IsEmptyWithScale(cal, size))
                        continue;
                    Angles.Add(y);
                }
            }

            return true;
        }

        private bool AddSecondHalf(Vector3 position)
        {
            // Tries up to 15 steps of 3.75 above the cursor (0 to 52.5) and skips heights already
            // listed. It adds the first step whose floor data holds a 0 or a height other than
            // that step. An empty floor list never qualifies.
            const float offset = 3.75f;
            var startAngle = position.y;
            for (var i = 0; i < 15; i++)
            {
                var x = offset * i;
                position.y = startAngle + x;
                if (Angles.Contains(position.y))
                    continue;
                var dataFloor = _data.FloorDataAngled(position);
                var any = dataFloor.Exists(_ =>
                {
                    if (_ == 0)
                        return true;
                    return !Mathf.Approximately(position.y, _);
                });
                if (!any)
                    continue;
                Angles.Add(startAngle + x);
                break;
            }

            Angles.Sort();
            return true;
        }

        private void RemoveRepetitiveAngles()
        {
            for (int i = 0; i < Angles.Count; i++)
            {
                // The inequality excludes exact duplicates, so only distinct values closer
                // together than float.Epsilon are removed.
                Angles.RemoveAll(_ => _ != Angles[i] && Mathf.Abs(_ - Angles[i]) < float.Epsilon);
            }
        }
        
        static NewBuildHelperForFloorHalf()
        {
            // The base unit 3.75 gives offset 15 for a full cell and diagonalOffset 7.5 for a half
            // step.
            const float position = 3.75F;
            const float offset = position * 4;
            const float diagonalOffset = position * 2;

            var possibleAngles = new Dictionary<Vector3, List<float>>();
            var positions = new List<Vector3>{ 
                new Vector3(offset, 0F, offset),
                new Vector3(-offset, 0F, offset),
                new Vector3(-offset, 0F, -offset),
                new Vector3(offset, 0F, -offset),
                new Vector3(0F, 0F, offset), 
                new Vector3(-offset, 0F, 0F), 
                new Vector3(0F, 0F, -offset), 
                new Vector3(offset, 0F, 0F),
                new Vector3(-diagonalOffset, 0, offset), 
                new Vector3(diagonalOffset, 0, offset),
                new Vector3(-offset, 0, diagonalOffset), 
                new Vector3(-offset, 0, -diagonalOffset),
                new Vector3(-diagonalOffset, 0, -offset),
                new Vector3(diagonalOffset, 0, -offset),
                new Vector3(offset, 0, -diagonalOffset),
                new Vector3(offset, 0, diagonalOffset)
            };
            
            // Index i pairs the i-th diagonal or axis offset with the mixed offset at positions[i
            // + 8], using a base height of 7.5 times i. For i = 5, (-15, 0, 0) gets {37.5, 52.5}
            // and (7.5, 0, -15) gets {41.25, 52.5, 56.25}. For i below 4 the mixed entry gets {y,
            // y + 7.5, y + 15} instead.
            for (var i = 0; i < 8; i++)
            {
                var y = (offset / 2) * i;
                possibleAngles.Add(positions[i], new List<float> { y, y + offset });
                if (i < 4)
                {
                    possibleAngles.Add(positions[i + 8], new List<float> { y, y + diagonalOffset, y + offset });
                    continue;
                }
                possibleAngles.Add(positions[i + 8], new List<float> { y + position, y + offset, y + offset + position });
            }
            
            POSSIBLE_ANGLES = possibleAngles;
        }
    }
}
