/*
 * Snaps wall decorations to wall faces by pairing candidate positions with the yaw a decoration
 * must have there. Init activates the object, and InitPoints rebuilds the shared _points table
 * around the preview. InitPoints then passes AABB renderer filters chosen by how many candidates
 * match the current yaw and by the floors found above the nearest one. ToGrid returns the
 * candidate for the current yaw nearest the cursor, moving to another candidate or height when
 * floors block it. CheckPlace validates a position against the same table, so Init must run before
 * either.
 */
using System.Collections.Generic;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Preview
{
    public class NewBuildHelperForWallDecor : AbstractBuildHelper
    {
        /// <summary>
        /// Candidate table rebuilt by each InitPoints call and read by ToGrid and CheckPlace, which
        /// both ignore yaw 0 entries.
        /// </summary>
        private readonly List<WallDecorPoint> _points = new List<WallDecorPoint>();
        
        public float LastAngle;

        public override void Init(PreviewTrigger trigger)
        {
            base.Init(trigger);
            gameObject.SetActive(true);
            InitPoints();
        }

        private void InitPoints()
        {
            var scale = _trigger.ConstructionsValue.scale;
            var position = transform.position;
            var eulerAngles = transform.eulerAngles;
            
            const float offset = 7.5F;
            // Candidates are taken 0.01 below the preview, and space lowers some of them by the
            // construction scale minus 0.1.
            var localOffset = position - new Vector3(0, 0.01F, 0);
            var space = new Vector3(0, _trigger.ConstructionsValue.scale - 0.1F, 0);

            _points.Clear();
            // Holds fourteen entries. The first four are diagonal corners 3.75 off on x and z with
            // yaws 45, 135, 225 and 315, followed by the lowered centre for yaws 0 and 270. Next
            // come the same four corners snapped by the ToGrid extension, and a point at x and z 0
            // at the lowered height for yaws 0, 90, 180 and 270. For a preview at (10, 7.5, 10),
            // the first corner is (13.75, 7.49, 6.25).
            _points.AddRange(new[]
            {
                new WallDecorPoint
                {
                    Position = new Vector3(localOffset.x + offset / 2, localOffset.y, localOffset.z - offset / 2),
                    Angle = 45F
                },
                new WallDecorPoint
                {
                    Position = new Vector3(localOffset.x - offset / 2, localOffset.y, localOffset.z - offset / 2),
                    Angle = 135F
                },
                new WallDecorPoint
                {
                    Position = new Vector3(localOffset.x - offset / 2, localOffset.y, localOffset.z + offset / 2),
                    Angle = 225F
                },
                new WallDecorPoint
                {
                    Position = new Vector3(localOffset.x + offset / 2, localOffset.y, localOffset.z + offset / 2),
                    Angle = 315F
                },

                new WallDecorPoint {Position = localOffset - space, Angle = 0},
                new WallDecorPoint {Position = localOffset - space, Angle = 270},
                new WallDecorPoint
                {
                    Position = new Vector3(localOffset.x + offset / 2, localOffset.y, 
                        localOffset.z - offset / 2).ToGrid(_trigger.GridType, null),
                    Angle = 45F
                },
                new WallDecorPoint
                {
                    Position = new Vector3(localOffset.x - offset / 2, 
                        localOffset.y, localOffset.z - offset / 2).ToGrid(_trigger.GridType, null),
                    Angle = 135F
                },
                new WallDecorPoint
                {
                    Position = new Vector3(localOffset.x - offset / 2, 
                        localOffset.y, localOffset.z + offset / 2).ToGrid(_trigger.GridType, null),
                    Angle = 225F
                },
                new WallDecorPoint
                {
                    Position = new Vector3(localOffset.x + offset / 2, 
                        localOffset.y, localOffset.z + offset / 2).ToGrid(_trigger.GridType, null),
                    Angle = 315F
                },
                new WallDecorPoint
                {
                    Position = new Vector3(0, localOffset.y, 0) - space,
                    Angle = 0
                },
                new WallDecorPoint
                {
                    Position = new Vector3(0, localOffset.y, 0) - space,
                    Angle = 90F
                },
                new WallDecorPoint
                {
                    Position = new Vector3(0, localOffset.y, 0) - space,
                    Angle = 180F
                },
                new WallDecorPoint
                {
                    Position = new Vector3(0, localOffset.y, 0) - space,
                    Angle = 270F
                },
            });

            // Diagonal yaws and yaws 0 and 270 match two entries each, yaws 90 and 180 match one,
            // and any other yaw matches none; the count picks the case below.
            var points = _points.FindAll(_ => Mathf.Approximately(eulerAngles.y, _.Angle));
            switch (points.Count)
            {
                // With no match the filter matches nothing.
                case 0:
                    _data.SetAABBRenderer(_ => 
                        points.Count > 0 && points[0].Position.Equal(_.Position + new Vector3(0, 0.01F)));
                    break;
                case 1:
                {
                    // A single match selects boxes 0.01 below the point, sized either as the
                    // decoration or as 60 by scale by 15.
                    _data.SetAABBRenderer(_ => 
                        points[0].Position.Equal(_.Position + new Vector3(0, 0.01F)) && _.Scale.Approximately(size));
                    _data.SetAABBRenderer(_ => 
                        points[0].Position.Equal(_.Position + new Vector3(0, 0.01F)) && 
                        _.Scale.Approximately(new Vector3(60F, scale, 15F)));
                    break;
                }
                default:
                    // Matches are ordered by distance from the trigger's cursor offset. second
                    // gathers every match at the nearest position, including that match itself, so
                    // its count reaches 2 only when two yaws share that spot.
                    var hitPoint = _trigger.CursorOffset;
                    points.Sort((a, b) =>
                        (a.Position - hitPoint).magnitude.CompareTo((b.Position - hitPoint).magnitude));

                    var first = points[0];
                    var second = points.FindAll(_ => _.Position.Equal(first.Position));
                    
                    if (_trigger.GridType == GridType.Half)
                    {
                        var cuttingVector = first.Position;
                        var checkingVector =  _trigger.GridType == GridType.Quarter
                            ? cuttingVector + new Vector3(0, scale / 2 - 0.01F)
                            : cuttingVector + new Vector3(0, scale / 2);
                        // Asks for floor heights of a 30 by scale by 30 box raised half the scale
                        // above the cut point.
                        var list = _data.FloorDataWithScale(checkingVector, new Vector3(30, scale, 30));
                        // With no floors, boxes of 30 by scale by 30 or 60 by scale by 30 are
                        // selected.
                        if (list.Count < 1)
                        {
                            _data.SetAABBRenderer(_ => 
                                cuttingVector.Equal(_.Position) && _.Scale.Approximately(new Vector3(30F, scale, 30F)));
                            _data.SetAABBRenderer(_ => 
                                cuttingVector.Equal(_.Position) && _.Scale.Approximately(new Vector3(60F, scale, 30F)));
                            break;
                        }

                        // Heights above the point are sorted so listTop[^1] is the highest, and
                        // dif spans up to it. A point at 0 with floors at 7.5 and 15 gives dif 15,
                        // and boxes that tall are selected.
                        var listTop = list.FindAll(_ => _ > first.Position.y);

                        if (listTop.Count >= 1)
                        {
                            listTop.Sort((n1, n2) =>
                                n1.CompareTo(n2));
                            var dif = listTop[^1] - first.Position.y;
                            
                            _data.SetAABBRenderer(_ => cuttingVector.Equal(_.Position) &&
                                       (_.Scale.Approximately(new Vector3(30F, dif, 30F)) || 
                                        _.Scale.Approximately(new Vector3(30F, dif, 60F))));
                            break;
                        }
                        
                        // When floors exist but none is higher, the half grid selects 30 by scale
                        // by 30 or 30 by scale by 60.
                        _data.SetAABBRenderer(_ => 
                            cuttingVector.Equal(_.Position) && _.Scale.Approximately(new Vector3(30F, scale, 30F)));
                        _data.SetAABBRenderer(_ => 
                            cuttingVector.Equal(_.Position) && _.Scale.Approximately(new Vector3(30F, scale, 60F)));
                        break;
                    }

                    {
                        var cuttingVector = first.Position;
                        // The quarter grid probes 0.01 lower than the other grids.
                        var checkingVector =  _trigger.GridType == GridType.Quarter
                            ? cuttingVector + new Vector3(0, scale / 2 - 0.01F)
                            : cuttingVector + new Vector3(0, scale / 2);
                        var list = _data.FloorDataWithScale(checkingVector, new Vector3(30, scale, 30));
                        if (list.Count < 1)
                        {
                            _data.SetAABBRenderer(_ => 
                                cuttingVector.Equal(_.Position) && _.Scale.Approximately(new Vector3(30F, scale, 30F)));
                            _data.SetAABBRenderer(_ => 
                                cuttingVector.Equal(_.Position) && _.Scale.Approximately(new Vector3(60F, scale, 30F)));
                            // Off the half grid the same selections are made. When second holds
                            // two or more matches, a box of 60 by scale by 30 or 30 by scale by 60
                            // is also selected.
                            if (second.Count < 2)
                                break;
                            _data.SetAABBRenderer(_ =>
                                cuttingVector.Equal(_.Position) &&
                                (_.Scale.Approximately(new Vector3(60F, scale, 30F)) || 
                                 _.Scale.Approximately(new Vector3(30F, scale, 60F))));
                            break;
                        }

                        var listTop = list.FindAll(_ => _ > first.Position.y);

                        if (listTop.Count >= 1)
                        {
                            listTop.Sort((n1, n2) =>
                                n1.CompareTo(n2));
                            var dif = listTop[^1] - first.Position.y;
                            
                            // Here the 60-wide variant keeps the height dif, while the extra
                            // selection below uses the full scale.
                            _data.SetAABBRenderer(_ => cuttingVector.Equal(_.Position) &&
                                       (_.Scale.Approximately(new Vector3(30F, dif, 30F)) ||
                                        _.Scale.Approximately(new Vector3(60F, dif, 30F))));
                            
                            if (second.Count < 2)
                                break;
                            _data.SetAABBRenderer(_ => 
                                cuttingVector.Equal(_.Position) && 
                                (_.Scale.Approximately(new Vector3(60F, scale, 30F)) || 
                                 _.Scale.Approximately(new Vector3(30F, scale, 60F))));
                            break;
                        }
                        
                        _data.SetAABBRenderer(_ => 
                            cuttingVector.Equal(_.Position) && _.Scale.Approximately(new Vector3(30F, scale, 30F)));
                        _data.SetAABBRenderer(_ => 
                            cuttingVector.Equal(_.Position) && _.Scale.Approximately(new Vector3(60F, scale, 30F)));
                        if (second.Count < 2)
                            break;
                        _data.SetAABBRenderer(_ => 
                            cuttingVector.Equal(_.Position) && 
                            (_.Scale.Approximately(new Vector3(60F, scale, 30F)) || 
                             _.Scale.Approximately(new Vector3(30F, scale, 60F))));
                    }
                    break;
            }
        }

        /// <summary>
        /// Half grid keeps the current transform position. Otherwise yaw 0 is excluded, and a
        /// single match or none returns the lowered position.
        /// </summary>
        public override Vector3 ToGrid(Vector3 hit, NewConstructionsValue construction)
        {
            if (_trigger.GridType == GridType.Half)
            {
                return transform.position;
            }
            
            var position = transform.position - new Vector3(0, 0.01F, 0);
            var scale = _trigger.ConstructionsValue.scale;
            var eulerAngles = transform.eulerAngles;
            
            var currentPoints = _points.FindAll(_ => 
                Mathf.Approximately(_.Angle, eulerAngles.y)
                  && !Mathf.Approximately(_.Angle, 0));

            if (currentPoints.Count <= 1)
            {
                return position;
            }
            
            // The cursor is snapped before the distance sort, so the nearest candidate is judged
            // from its grid cell and not from the raw hit.
            var hitPoint = hit.ToGrid(_trigger.GridType, null);
            currentPoints.Sort((a, b) => 
                (a.Position - hitPoint).magnitude.CompareTo((b.Position - hitPoint).magnitude));

            var selectedPoint = currentPoints[0].Position;
            const float offsetY = 3.75F + 0.01F;

            // A spot counts as floored when the previous floor data of a 30 by scale by 30 box
            // there has a height equal to its y, or to its y plus 3.76.
            bool CheckForFloor(Vector3 checkPos) => _data.PreviousFloorDataWithScale(checkPos, new Vector3(30, scale, 30))
                .Exists(_ => _.Approximately(checkPos.y) || _.Approximately(offsetY + checkPos.y));

            // The top corner is 18.75 above the chosen point. If it is floored, the first other
            // candidate without floor at its own height is returned, else the nearest one.
            var selectedPointTopCorner = selectedPoint + new Vector3(0, 15F + 3.75F);
            if (CheckForFloor(selectedPointTopCorner))
            {
                foreach (var point in currentPoints)
                {
                    var vector = point.Position;
                    if (vector.Equal(selectedPoint))
                        continue;
                    if (CheckForFloor(vector))
                        continue;
                    return vector;
                }
                return currentPoints[0].Position;
            }

            const float offsetX = 15F;
            // Otherwise the method probes 15 to the side on x, and a free probe keeps the chosen
            // point.
            var pos = new Vector3(selectedPoint.x + offsetX, selectedPoint.y, selectedPoint.z) ;
            if (_data.IsEmpty(pos))
                return selectedPoint;
                
            var count = 0;
            // Climbs the probe in steps of 15 while it is occupied. count ends at the number of
            // climbs, or at 16 when the sixteenth test breaks out. A count of 15 or more means no
            // free spot was found within 15 climbs, and the top corner is returned.
            while (!_data.IsEmpty(pos))
            {
                pos += new Vector3(0, 15F, 0);
                if (count++ >= 15)
                    break;
            }

            if (count >= 15)
                return selectedPointTopCorner;
            // Walks back down from the free spot and returns the first floored level. For example,
            // occupied at 0 and 15 but free at 30 gives count 2, which tests 15 and then 0.
            for (int i = 0; i < count; i++)
            {
                pos -= new Vector3(0, 15F, 0);
                if (CheckForFloor(pos))
                    return pos;
            }

            return selectedPoint;
        }

        public override bool CheckPlace(Vector3 position, Vector3 size)
        {
            var eulerAngles = transform.eulerAngles;
            
            var currentPoints = _points.FindAll(_ => 
                Mathf.Approximately(_.Angle, eulerAngles.y)
                && !Mathf.Approximately(_.Angle, 0));

            // An exact position match is required; with no match, points[0] throws, so the
            // position should come from this table.
            var points = currentPoints.FindAll(_ => _.Position.Equal(position));
            var point = points[0];

            // A single match can be placed when the spot 0.01 below it is empty.
            if (points.Count == 1)
                return _data.IsEmpty(point.Position - new Vector3(0, 0.01F, 0));
            
            // Several matches are rejected when every one of them is occupied.
            if (points.TrueForAll(_ => !_data.IsEmpty(_.Position)))
                return false;
            
            if (_trigger.GridType == GridType.Half)
            {
                // The half grid accepts when a renderer box sits exactly 7.5 above or below the
                // first or second match.
                const float y = 7.5F;
                
                if (_data.CheckAABBRendererPosition(_ => _.Position.Equal(point.Position + new Vector3(0, y))))
                    return true;
                if (_data.CheckAABBRendererPosition(_ => _.Position.Equal(point.Position - new Vector3(0, y))))
                    return true;

                if (points.Count < 2)
                    return false;

                point = points[1];
                if (_data.CheckAABBRendererPosition(_ => _.Position.Equal(point.Position + new Vector3(0, y))))
                    return true;
                if (_data.CheckAABBRendererPosition(_ => _.Position.Equal(point.Position - new Vector3(0, y))))
                    return true;
                return false;
            }
            
            // Other grids compare floor data at the point lowered 0.01, sorted by height, using y1
            // as the scale tolerance.
            const float y1 = 5F;
            bool CheckYZeroWithOffset() => point.Position.y.CheckZero();

            var pos = point.Position - new Vector3(0, 0.01F, 0);
            var datas = _data.FloorDataWithScale1(pos);
            datas.Sort((n1, n2) => 
                n1.Position.y.CompareTo(n2.Position.y));
            
            List<NewBuildValue> Predicate(Vector3 _)
            {
                var data1 = _data.FloorDataWithScale2(_);
                data1.Sort((n1, n2) =>
                    n1.Position.y.CompareTo(n2.Position.y));
                return data1;
            }

            // Accepts when either list is empty and rejects at zero height. Otherwise it accepts
            // when the building is more than 14.95 above the lowest entry; or more than 7.45 above
            // it while the lowest entry at the building's snapped cell is also above that mark; or
            // below 0.01. A lowest entry at 0 and a building at 15 passes the first test.
            bool HalfPredicate(NewBuildValue _)
            {
                var predicate = Predicate(_.Position.ToGrid(_trigger.GridType, null));
                if (predicate.Count == 0 || datas.Count == 0)
                    return true;
                if (CheckYZeroWithOffset())
                    return false;
                const float offsetY = 0.01F;
                const float offsetYHalf = 14.95F;
                const float offsetYHalfDown = 7.45F;
                NewBuildValue newBuildValue;
                return (newBuildValue = datas[0]).Position.y + offsetYHalf < _.Position.y
                       || newBuildValue.Position.y + offsetYHalfDown < _.Position.y &&
                       predicate[0].Position.y > newBuildValue.Position.y + offsetYHalfDown
                       || _.Position.y < offsetY;
            }

            // Matches a building at the lowered height whose scale is within 5 of scale on every
            // axis.
            bool OrdinaryPredicate(NewBuildValue _1)
            {
                return _1.Position.y.Equal(pos.y) && Mathf.Abs(scale.x - _1.Scale.x) < y1
                                                   && Mathf.Abs(scale.y - _1.Scale.y) < y1
                                                   && Mathf.Abs(scale.z - _1.Scale.z) < y1;
            }
            // Accepts on a matching building, on missing floor data, or on any building that
            // HalfPredicate allows.
            return datas.Exists(OrdinaryPredicate) || datas.Count == 0 || datas.Exists(HalfPredicate);
        }
        
        /// <summary>
        /// A candidate spot paired with the yaw, in degrees, a decoration must have to use it.
        /// </summary>
        private class WallDecorPoint
        {
            public Vector3 Position;
            public float Angle;
        }
    }
}
