/*
 * Builds snap points for a pillar preview and passes AABB renderer filters to the data layer. Init
 * activates the object and calls InitPillars, which fills _points with a centre and four corners
 * for full floors. InitForHalfFloor then reuses _points for the half-floor pass, and the floor
 * points are restored afterwards. ToGrid snaps to a 3.75 grid on the half grid and otherwise picks
 * the nearest stored point, so Init must run before ToGrid. CheckPlace tests occupancy only on the
 * half grid.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Preview
{
    public class NewBuildHelperForPillar : AbstractBuildHelper
    {
        /// <summary>
        /// Snap candidates at y 0; the field stays null until Init runs.
        /// </summary>
        private List<Vector3> _points;
        
        public override void Init(PreviewTrigger trigger)
        {
            base.Init(trigger);
            gameObject.SetActive(true);
            InitPillars();
        }

        private void InitPillars()
        {
            var scale = _trigger.ConstructionsValue.scale;
            var offset = 0.25F * scale;
            
            // InitForHalfFloor overwrites _points, so the floor points are saved here and put back
            // for ToGrid.
            InitForFloor(offset);
            var floorPoints = _points;
            InitForHalfFloor(offset);
            _points = floorPoints;
        }
        
        private void InitForFloor(float radius)
        {
            var position = transform.position;
            var y = position.y;
            var localScale = _trigger.transform.localScale;
            var scale = new Vector3(localScale.x, _trigger.ConstructionsValue.Size.y, localScale.z);
            
            // Lowering y by 0.01 lets a floor height equal to the pillar's own count as at or
            // below it.
            y -= 0.01F;
            position.y = 0;
            _points = new List<Vector3>
            {
                position,
                new Vector3(position.x + radius, 0, position.z + radius),
                new Vector3(position.x - radius, 0, position.z + radius),
                new Vector3(position.x - radius, 0, position.z - radius),
                new Vector3(position.x + radius, 0, position.z - radius)
            };
            // Corners sit at plus or minus radius on x and z (7.5 for scale 30). Each point is
            // snapped through the ToGrid extension for the trigger's grid type.
            _points = _points.Select(_ => _.ToGrid(_trigger.GridType, null)).ToList();

            if (_trigger.GridType == GridType.Quarter)
            {
                // On the quarter grid only points equal to the snapped position take part.
                _points.Where(point => point.Equal(position))
                    .Where(_ => _data.FloorDataWithScale(_, scale).Any(__ => __ <= y))
                    .ForAll(vector => _data.SetAABBRenderer(_ => vector.Equal(_.Position) && _.Scale.Approximately(size)));
                
                // All on an empty height list is true, so a point with no floor data takes this
                // branch. It selects boxes of 2 radius by Size.y by 2 radius, which is 15 wide for
                // radius 7.5.
                _points.Where(point => point.Equal(position))
                    .Where(_ => _data.FloorDataWithScale(_, scale).All(__ => __ > y))
                    .ForAll(vector => _data.SetAABBRenderer(_ => 
                        vector.Equal(_.Position) && _.Scale.Equal(new Vector3(
                            radius * 2, _trigger.ConstructionsValue.Size.y, radius * 2))));
                
                return;
            }

            _points.Where(_ => _data.FloorDataWithScale(_, scale).Any(__ => __ <= y))
                .ForAll(vector => _data.SetAABBRenderer(_ => vector.Equal(_.Position) && _.Scale.Approximately(size)));
                
            _points.Where(_ => _data.FloorDataWithScale(_, scale).All(__ => __ > y))
                .ForAll(vector => _data.SetAABBRenderer(_ => vector.Equal(_.Position) 
                                                             && _.Scale.Equal(new Vector3(radius * 2, 
                                                                 _trigger.ConstructionsValue.Size.y, radius * 2))));
        }

        private void InitForHalfFloor(float radius)
        {
            var scale = _trigger.ConstructionsValue.scale;
            var scaleV = _trigger.ConstructionsValue.scale;
            var id = _trigger.id;
            
            var position = transform.position;
            var y = position.y;
            var localScale = _trigger.transform.localScale;
            var newScale = new Vector3(localScale.x, _trigger.ConstructionsValue.Size.y, localScale.z);
            var rotY = transform.eulerAngles.y;

            // On the half grid, shifts the point by radius on x and z when isMid, adjusts it
            // through AdjustCuttingVector for the current yaw, lowers it by 0.01, and selects
            // boxes of the pillar's scale or 2 radius wide. On other grids, moves the point back
            // by radius and 0.01 and selects boxes of the pillar's scale or 4 radius wide. Both
            // branches require heights within 0.01.
            void SetAABBForHalf(Vector3 vector, bool isMid = true)
            {
                if (_trigger.GridType == GridType.Half)
                {
                    var rotatedScale = new Vector3(radius * 2, _trigger.ConstructionsValue.Size.y, radius * 2);
                    var cuttingPoint = isMid 
                        ? VectorHelper.AdjustCuttingVector(vector + new Vector3(radius, 0, radius), rotY, scaleV, id)
                        : VectorHelper.AdjustCuttingVector(vector, rotY, scaleV, id);
                    cuttingPoint.y -= 0.01F;
                    _data.SetAABBRenderer(_ => cuttingPoint.Equal(_.Position)
                                               && Mathf.Abs(newScale.y - _.Scale.y) < 0.01F
                                               && _.Scale.Equal(newScale));
                    _data.SetAABBRenderer(_ => cuttingPoint.Equal(_.Position)
                                               && Mathf.Abs(newScale.y - _.Scale.y) < 0.01F
                                               && _.Scale.Equal(rotatedScale));
                }
                else
                {
                    vector -= new Vector3(radius, 0.01F, radius);
                    // Одинарный столб с AABB 30х30
                    var rotatedScale = new Vector3(radius * 4, _trigger.ConstructionsValue.Size.y, radius * 4);
                    _data.SetAABBRenderer(_ => vector.Equal(_.Position)
                                               && Mathf.Abs(newScale.y - _.Scale.y) < 0.01F
                                               && _.Scale.Equal(newScale));
                    _data.SetAABBRenderer(_ => vector.Equal(_.Position)
                                               && Mathf.Abs(newScale.y - _.Scale.y) < 0.01F
                                               && _.Scale.Equal(rotatedScale));
                }
            }

            y -= 0.01F;
            position.y = 0;
            _points = new List<Vector3>
            {
                position
            };
            // _points becomes the single snapped centre at y 0.
            _points = _points.Select(_ => _.ToGrid(_trigger.GridType)).ToList();
            
            // Axis-aligned yaws and 45-degree yaws both use the mid-shifted cut; any other yaw
            // uses the unshifted point.
            if (Mathf.Abs(rotY - 0) < 0.01f || Mathf.Abs(rotY - 90) < 0.01F || Mathf.Abs(rotY - 180) < 0.01F || Mathf.Abs(rotY - 270) < 0.01F)
            {
                _points.Where(_ => _data.FloorDataWithScale(_, scale).Any(__ => __ <= y))
                    .ForAll(vector => _data.SetAABBRenderer(_ => vector.Equal(_.Position) && _.Scale.Approximately(size)));
                
                _points.Where(_ => _data.FloorDataWithScale(_, scale).All(__ => __ > y))
                    .ForAll(vector => SetAABBForHalf(vector));
                return;
            }
            if (Mathf.Abs(rotY - 45) < 0.01f || Mathf.Abs(rotY - 135) < 0.01F || Mathf.Abs(rotY - 225) < 0.01F || 
                Mathf.Abs(rotY - 315) < 0.01F)
            {
                _points.Where(_ => _data.FloorDataWithScale(_, scale).Any(__ => __ <= y))
                    .ForAll(vector => _data.SetAABBRenderer(_ => vector.Equal(_.Position) 
                                                                 && _.Scale.Approximately(size)));
                
                _points.Where(_ => _data.FloorDataWithScale(_, scale).All(__ => __ > y))
                    .ForAll(vector => SetAABBForHalf(vector));
                return;
            }

            {
                _points.Where(_ => _data.FloorDataWithScale(_, scale).Any(__ => __ <= y))
                    .ForAll(vector => _data.SetAABBRenderer(_ => vector.Equal(_.Position) 
                                                                 && _.Scale.Approximately(size)));
                
                _points.Where(_ => _data.FloorDataWithScale(_, scale).All(__ => __ > y))
                    .ForAll(vector => SetAABBForHalf(vector, false));
            }
        }

        public override Vector3 ToGrid(Vector3 hit, NewConstructionsValue construction)
        {
            if (_trigger.GridType == GridType.Half)
            {
                const float gridPillar = 3.75F;
                var gridSizeP = construction.nodeSize;
            
                // On the half grid x and z round to units of nodeSize, times 3.75, and y is kept.
                // With nodeSize 3.75, an x of 10 gives 11.25.
                return new Vector3(Mathf.Round(hit.x / gridSizeP) * gridPillar, hit.y, Mathf.Round(hit.z / gridSizeP) * gridPillar);
            }
            
            // Sorting a copy keeps _points in its stored order. The hit's y enters the distance
            // because every point sits at y 0.
            var points = _points.ToList();
            points.Sort((a, b) => 
                (a - hit).magnitude.CompareTo((b - hit).magnitude));

            return points[0];
        }
        
        public override bool CheckPlace(Vector3 position, Vector3 size)
        {
            if (_trigger.GridType == GridType.Half)
            {
                return !_data.IsEmpty(position);
            }

            // Other grids accept any point and rely on ToGrid to choose from the stored points.
            return true;
        }
    }
}
