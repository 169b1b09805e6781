/*
 * Computes wall snap points around the preview and picks between a wall along z (normal) and one
 * along x (rotated). Init fills normal and rotated points at plus or minus radius and three
 * radius, and half points at plus or minus two radius. It passes AABB renderer filters for the
 * current grid, then appends the half points at indices 4 and 5. ToGrid and CheckPlace each choose
 * one normal and one rotated candidate, take the nearer, and store the choice in
 * IsLastWallRotated. On the half grid, CheckPlace first tests two half boxes and records
 * IsLastWallOnHalf.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Preview
{
    public class NewBuildHelperForWall : AbstractBuildHelper
    {
        /// <summary>
        /// Set by ToGrid and CheckPlace to true when the nearer candidate is the rotated one.
        /// </summary>
        public bool IsLastWallRotated;

        /// <summary>
        /// Set by the half-grid branch of CheckPlace to true when the nearer half candidate is the
        /// rotated one.
        /// </summary>
        public bool IsLastWallOnHalf;
        
        private readonly List<Vector3> _normalPoints = new List<Vector3>();
        
        private readonly List<Vector3> _rotatedPoints = new List<Vector3>();

        private readonly List<Vector3> _normalHalfPoints = new List<Vector3>();

        private readonly List<Vector3> _rotatedHalfPoints = new List<Vector3>();

        /// <summary>
        /// Scratch list that each user clears and refills; nothing in it is kept between calls.
        /// </summary>
        private readonly List<Vector3> _points = new List<Vector3>();

        /// <summary>
        /// Both properties return the live lists, so callers see Init's contents, half points
        /// included, and any changes they make affect this helper.
        /// </summary>
        public List<Vector3> NormalPoints => _normalPoints;
        
        public List<Vector3> RotatedPoints => _rotatedPoints;

        public override void Init(PreviewTrigger trigger)
        {
            base.Init(trigger);
            gameObject.SetActive(true);
            Init();
        }

        private void Init()
        {
            // The radius is 0.25 times the construction scale, 7.5 for scale 30, so full points
            // lie 7.5 and 22.5 out and half points lie 15 out.
            var scale = _trigger.ConstructionsValue.scale;
            var offset = 0.25F * scale;
            // Each pass clears its own lists, so calling Init again does not pile up points. The
            // appends come last because InitForFloor clears the normal and rotated lists.
            InitForFloor(offset);
            InitForHalfFloor(offset);
            _normalPoints.AddRange(_normalHalfPoints);
            _rotatedPoints.AddRange(_rotatedHalfPoints);
        }
        
        private void InitForFloor(float radius)
        {
            var position = transform.position;
            // Adding 0.01 lets a floor height equal to the wall's own count as at or below it.
            var y = position.y + 0.01F;
            position.y = 0;
            _normalPoints.Clear();
            _rotatedPoints.Clear();
            _points.Clear();
            _normalPoints.AddRange(new[]
            {
                new Vector3(position.x, 0, position.z + radius),
                new Vector3(position.x, 0, position.z - radius),
                new Vector3(position.x, 0, position.z + radius * 3),
                new Vector3(position.x, 0, position.z - radius * 3)
            });
            _rotatedPoints.AddRange(new[]
            {
                new Vector3(position.x + radius, 0, position.z),
                new Vector3(position.x - radius, 0, position.z),
                new Vector3(position.x + 3 * radius, 0, position.z),
                new Vector3(position.x - 3 * radius, 0, position.z)
            });

            _normalPoints.ToGridInList(_trigger.GridType, null);
            _rotatedPoints.ToGridInList(_trigger.GridType, null);

            if (_trigger.GridType == GridType.Quarter)
            {
                _points.Add(_normalPoints[0]);
                _points.Add(_normalPoints[1]);
                
                // GetFirst sorts _points by y and returns the lowest. cutPos is the first of
                // normal points 0 to 2 that equals it and has floor data at or below y; index 2
                // uses the plain wall query. Otherwise cutPos falls back to normal[3].
                GetFirst(_points, out var pos);
                Vector3 cutPos;
                float diff1;
                if (_normalPoints[0].Equal(pos) &&
                    _data.PreviousFloorDataWithScaleForWallNotEmptyOP(_normalPoints[0], size).Any(_ => _ <= y))
                    cutPos = _normalPoints[0];
                else if (_normalPoints[1].Equal(pos) &&
                         _data.PreviousFloorDataWithScaleForWallNotEmptyOP(_normalPoints[1], size).Any(_ => _ <= y))
                    cutPos = _normalPoints[1];
                else if (_normalPoints[2].Equal(pos) &&
                         _data.PreviousFloorDataWithScaleForWall(_normalPoints[2], size).Any(_ => _ <= y))
                    cutPos = _normalPoints[2];
                else
                    cutPos = _normalPoints[3];
                
                _points.Clear();
                _points.Add(_rotatedPoints[0]);
                _points.Add(_rotatedPoints[1]);
                
                // Returns false only when the preview's x and z equal both given points and
                // CheckForSize accepts all three at the construction height. Any mismatch makes it
                // true.
                bool CheckInput(Vector3 pos1, Vector3 pos2, Vector3 pos3)
                {
                    return !position.Equal(new Vector3(pos1.x, position.y, pos1.z))
                        || !position.Equal(new Vector3(pos2.x, position.y, pos2.z))
                        || !CheckForSize(new Vector3(pos1.x, _trigger.ConstructionsValue.Size.y, pos1.z))
                        || !CheckForSize(new Vector3(pos2.x, _trigger.ConstructionsValue.Size.y, pos2.z))
                        || !CheckForSize(new Vector3(pos3.x, _trigger.ConstructionsValue.Size.y, pos3.z));
                }
                
                GetFirst(_points, out pos);
                // The yaw for AdjustCuttingVector follows which rotated point GetFirst returned:
                // 45 for the first, 135 for the second, and 90 or 180 otherwise.
                if (_rotatedPoints[0].Equal(pos))
                    diff1 = 45F;
                else if (_rotatedPoints[1].Equal(pos))
                    diff1 = 135F;
                else if (_rotatedPoints[2].Equal(pos))
                    diff1 = 90F;
                else
                    diff1 = 180F;
                
                // When both tests are true, the inner cut box of the wall's size is selected.
                // Otherwise the outer cut is selected, with matching height and a scale that
                // CheckForSize rejects.
                if (CheckInput(_normalPoints[0], _normalPoints[1], _normalPoints[2]) && CheckInput(_rotatedPoints[0], _rotatedPoints[1], _rotatedPoints[3]))
                {
                    var vectorInSide = VectorHelper.AdjustCuttingVector(cutPos, diff1, size, id, true);
                    _data.SetAABBRenderer(_ => vectorInSide.Equal(_.Position) && _.Scale.Approximately(size));
                }
                else
                {
                    var vectorOutSide = VectorHelper.AdjustCuttingVector(cutPos, diff1, size, id);
                    _data.SetAABBRenderer(_ => vectorOutSide.Equal(_.Position) &&
                                               Mathf.Approximately(_.Scale.y, size.y) &&
                                               !CheckForSize(_.Scale));
                }
                
                return;
            }
        }

        private void InitForHalfFloor(float radius)
        {
            var position = transform.position;
            position.y = 0;
            _normalHalfPoints.Clear();
            _rotatedHalfPoints.Clear();
            _normalHalfPoints.AddRange(new[]
            {
                new Vector3(position.x, 0, position.z + radius * 2),
                new Vector3(position.x, 0, position.z - radius * 2),
            });
            _rotatedHalfPoints.AddRange(new[]
            {
                new Vector3(position.x + radius * 2, 0, position.z),
                new Vector3(position.x - radius * 2, 0, position.z),
            });

            _normalHalfPoints.ToGridInList(_trigger.GridType);
            _rotatedHalfPoints.ToGridInList(_trigger.GridType);

            if (_trigger.GridType == GridType.Half)
            {
                bool CheckInput(Vector3 pos1, Vector3 pos2)
                {
                    return !position.Equal(new Vector3(pos1.x, position.y, pos1.z))
                        || !position.Equal(new Vector3(pos2.x, position.y, pos2.z))
                        || !CheckForSize(new Vector3(pos1.x, _trigger.ConstructionsValue.Size.y, pos1.z))
                        || !CheckForSize(new Vector3(pos2.x, _trigger.ConstructionsValue.Size.y, pos2.z));
                }

                // When both tests hold, the inner cuts at 45 degrees on the first normal half
                // point and at 135 degrees on the first rotated one are selected by position
                // alone.
                if (CheckInput(_normalHalfPoints[0], _normalHalfPoints[1]) && CheckInput(_rotatedHalfPoints[0], _rotatedHalfPoints[1]))
                {
                    var vectorInSide = VectorHelper.AdjustCuttingVector(_normalHalfPoints[0], 45F, size, id, true);
                    _data.SetAABBRenderer(_ => vectorInSide.Equal(_.Position));

                    var vectorInSide1 = VectorHelper.AdjustCuttingVector(_rotatedHalfPoints[0], 135F, size, id, true);
                    _data.SetAABBRenderer(_ => vectorInSide1.Equal(_.Position));
                }
                else
                {
                    // Otherwise each half point selects a 30 by 7.5 by 15 box at its position,
                    // except the first rotated point, which asks for depth 30.
                    const float x = 30F;
                    const float y1 = 7.5F;
                    const float z = 15F;
                    
                    var normalPoint = _normalHalfPoints[0];
                    
                    _data.SetAABBRenderer(_ => normalPoint.Equal(_.Position) && Mathf.Approximately(_.Scale.x, x) &&
                                               Mathf.Approximately(_.Scale.y, y1) && Mathf.Approximately(_.Scale.z, z));
                    
                    normalPoint = _normalHalfPoints[1];
                    
                    _data.SetAABBRenderer(_ => normalPoint.Equal(_.Position) && Mathf.Approximately(_.Scale.x, x) &&
                                               Mathf.Approximately(_.Scale.y, y1) && Mathf.Approximately(_.Scale.z, z));
                    
                    normalPoint = _rotatedHalfPoints[0];
                    
                    _data.SetAABBRenderer(_ => normalPoint.Equal(_.Position) && Mathf.Approximately(_.Scale.x, x) &&
                                               Mathf.Approximately(_.Scale.y, y1) && Mathf.Approximately(_.Scale.z, 30));
                    
                    normalPoint = _rotatedHalfPoints[1];
                    
                    _data.SetAABBRenderer(_ => normalPoint.Equal(_.Position) && Mathf.Approximately(_.Scale.x, x) &&
                                               Mathf.Approximately(_.Scale.y, y1) && Mathf.Approximately(_.Scale.z, z));
                }
                return;
            }
            else
            {
                // Off the half grid, only the first normal half point, lowered 0.01, selects a 60
                // by 7.5 by 60 box.
                const float x = 60F;
                const float y1 = 7.5F;
                
                var normalPoint = _normalHalfPoints[0];
                normalPoint.y -= 0.01F;
                _data.SetAABBRenderer(_ => normalPoint.Equal(_.Position) && Mathf.Approximately(_.Scale.x, x) &&
                                           Mathf.Approximately(_.Scale.y, y1) && Mathf.Approximately(_.Scale.z, 60));
            }
        }

        public override Vector3 ToGrid(Vector3 hit, NewConstructionsValue construction)
        {
            if (_trigger.GridType == GridType.Half)
            {
                const float gridWall = 3.75F; 
                var gridSizeW = construction.nodeSize;
            
                // x and z round to units of nodeSize, times 3.75, and y is kept. With nodeSize
                // 3.75, an x of 10 gives 11.25.
                return new Vector3(Mathf.Round(hit.x / gridSizeW) * gridWall, hit.y, Mathf.Round(hit.z / gridSizeW) * gridWall);
            }
            
            // The first normal and rotated points are the defaults. The point at index 3 replaces
            // one only when the lowest of the first two equals neither of them.
            var normalPointSelected = _normalPoints[0];
            var rotatedPointSelected = _rotatedPoints[0];
            
            _points.Clear();
            _points.Add(_normalPoints[0]);
            _points.Add(_normalPoints[1]);

            GetFirst(_points, out var vector3Normal);
            if (!_normalPoints[0].Equal(vector3Normal) &&
                !_normalPoints[1].Equal(vector3Normal))
                normalPointSelected = _normalPoints[3];
            
            _points.Clear();
            _points.Add(_rotatedPoints[0]);
            _points.Add(_rotatedPoints[1]);
            
            GetFirst(_points, out var vector3Rotated);
            if (!_rotatedPoints[0].Equal(vector3Rotated) &&
                !_rotatedPoints[1].Equal(vector3Rotated))
                rotatedPointSelected = _rotatedPoints[3];
            
            var points = new List<Vector3> {normalPointSelected, rotatedPointSelected};
            
            // The candidate nearer the hit wins, and the flag below records whether it was the
            // rotated one.
            points.Sort((a, b) => 
                (a - hit).magnitude.CompareTo((b - hit).magnitude));

            var selected = points[0];
                
            IsLastWallRotated = Mathf.Approximately(0F, Vector3.Distance(selected, rotatedPointSelected));

            return selected;
        }
        
        /// <summary>
        /// Sorts the given list in place by ascending y and returns the first item. The result is
        /// always true, and an empty list throws.
        /// </summary>
        private bool GetFirst(List<Vector3> points, out Vector3 pos)
        {
            points.Sort((p1, p2) =>
                p1.y.CompareTo(p2.y));
            pos = points[0];
            return true;
        }

        /// <summary>
        /// On the half grid, accepts when the chosen normal and rotated half boxes both exist. Otherwise,
        /// and if they do not, the chosen full edge point must be occupied.
        /// </summary>
        public override bool CheckPlace(Vector3 position, Vector3 size)
        {
            if (_trigger.GridType == GridType.Half)
            {
                const float x = 30F;
                const float y = 7.5F;
                const float z = 15F;
                const float z1 = 15F;
                
                // Each half candidate is the first point if it equals the position, else the
                // second; the nearer of the two sets IsLastWallOnHalf.
                var normalHalfPointSelected = _normalHalfPoints[0];
                var rotatedHalfPointSelected = _rotatedHalfPoints[0];
                
                if (!_normalHalfPoints[0].Equal(position))
                    normalHalfPointSelected = _normalHalfPoints[1];
                if (!_rotatedHalfPoints[0].Equal(position))
                    rotatedHalfPointSelected = _rotatedHalfPoints[1];
                    
                var halfPoints = new List<Vector3> {normalHalfPointSelected, rotatedHalfPointSelected};
                    
                halfPoints.Sort((a, b) => 
                    (a - position).magnitude.CompareTo((b - position).magnitude));

                var selectedHalf = halfPoints[0];
                IsLastWallOnHalf = Mathf.Approximately(0, Vector3.Distance(selectedHalf, rotatedHalfPointSelected));
                
                // Looks for a renderer box at the point lowered 0.01 whose scale is within Value
                // of 30 by 7.5 by zRight. Both calls pass 15.
                bool Check(Vector3 pos, float zRight)
                {
                    return _data.CheckAABBRendererScale(
                        _ => _.Position.Equal(pos) && Mathf.Abs(_.Scale.x - x) < Value &&
                             Mathf.Abs(_.Scale.y - y) < Value &&
                             Mathf.Abs(_.Scale.z - zRight) < Value);
                }

                if (Check(new Vector3(normalHalfPointSelected.x, normalHalfPointSelected.y - 0.01F, normalHalfPointSelected.z), z) &&
                    Check(new Vector3(rotatedHalfPointSelected.x, rotatedHalfPointSelected.y - 0.01F, rotatedHalfPointSelected.z), z1))
                    return true;
            }

            var normalPointSelected = _normalPoints[0];
            var rotatedPointSelected = _rotatedPoints[0];
            
            _points.Clear();
            _points.Add(_normalPoints[0]);
            _points.Add(_normalPoints[1]);
            
            // Candidates here are matched against the given position. The first normal point is
            // kept if the position equals either of the first two, otherwise index 3 is used;
            // rotated points follow the same rule.
            if (!_normalPoints[0].Equal(position) &&
                !_normalPoints[1].Equal(position))
                normalPointSelected = _normalPoints[3];

            _points.Clear();
            _points.Add(_rotatedPoints[0]);
            _points.Add(_rotatedPoints[1]);
            
            if (!_rotatedPoints[0].Equal(position) &&
                !_rotatedPoints[1].Equal(position))
                rotatedPointSelected = _rotatedPoints[3];
            
            var points = new List<Vector3> {normalPointSelected, rotatedPointSelected};
            
            points.Sort((a, b) => 
                (a - position).magnitude.CompareTo((b - position).magnitude));

            var selected = points[0];
            IsLastWallRotated = Mathf.Approximately(0, Vector3.Distance(selected, rotatedPointSelected));
            // Placement requires the chosen point to be occupied, meaning IsEmpty returns false.
            return !_data.IsEmpty(selected);
        }
    }
}
