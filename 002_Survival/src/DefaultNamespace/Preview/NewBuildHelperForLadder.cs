/*
 * Snaps ladders to a 7.5 vertical grid and clears floor pieces a fitting ladder preview climbs
 * through. It destroys their objects, regroups their data under a higher floor key and hides that
 * floor's sprites. The sprites come back when placement fails. CheckPlace runs the inherited low
 * and high checks, rejects heights that already key a floor in
 * DataCollectionLadder.Instance.FloorCollection, checks clearance, then calls CheckAndHideFloor.
 * _resetGameObjects is filled by HideResetObjects, and ShowResetObjects reactivates its contents.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.Data;
using Other;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Preview
{
    public class NewBuildHelperForLadder : NewBuildHelperInWater
    {
        private readonly DrawGizmo _drawGizmo;
        
        private List<GameObject> _resetGameObjects;

        public override Vector3 ToGrid(Vector3 hit, NewConstructionsValue construction)
        {
            const float gridY = 7.5F;
            return GetGridForLadder(hit, gridY, construction);
        }
        
        /// <summary>
        /// x and z are rounded in units of nodeSize and y in units of grid. All three are then
        /// scaled by grid and shifted by 3.75 on x and z. With nodeSize 7.5 and hit (20, 8, 5), the
        /// rounding gives (3, 1, 1), and times 7.5 plus the shift gives (26.25, 7.5, 11.25).
        /// </summary>
        private Vector3 GetGridForLadder(Vector3 hit, float grid, NewConstructionsValue construction)
        {
            const float gridX = 3.75F;
            var gridSize = construction.nodeSize;
            
            return new Vector3(Mathf.Round(hit.x / gridSize), Mathf.Round(hit.y / grid), Mathf.Round(hit.z / gridSize)) 
                * grid 
                + new Vector3(gridX, 0, gridX);
        }
        
        public override bool CheckPlace(Vector3 position, Vector3 size)
        {
            if (CheckOnLowFloor(position, size))
            {
                ShowResetObjects();
                return false;
            }
            if (CheckOnHighFloor(position, size))
            {
                ShowResetObjects();
                return false;
            }
            // A height equal to a ladder floor key is rejected without restoring hidden sprites.
            if (IsWrongFloor(position))
                return false;

            // A failed clearance check rejects only while this helper is the active building
            // handle; otherwise execution goes on to CheckAndHideFloor.
            if (!CheckOnGroundFloor(position, size) && DataCollectionLadder.Instance.GetBuildingHandle() == this)
            {
                ShowResetObjects();
                return false;
            }
            CheckAndHideFloor(position, size);
            return true;
        }

        /// <summary>
        /// Keys are compared with Mathf.Approximately instead of an exact lookup, so small float
        /// drift in stored heights still matches.
        /// </summary>
        private bool IsWrongFloor(Vector3 position)
        {
            var floors = DataCollectionLadder.Instance.FloorCollection;
            
            return floors.Keys.Any(_ => Mathf.Approximately(_, position.y));
        }

        /// <summary>
        /// Starts true when y matches a floor key or the spot is empty. Any building on a floor at
        /// or above y minus 0.01 whose AABB1 overlaps the piece forces false. From CheckPlace,
        /// IsWrongFloor has already rejected matching keys, so there the start value rests on
        /// IsEmpty.
        /// </summary>
        private bool CheckOnGroundFloor(Vector3 position, Vector3 size)
        {
            var floors = DataCollectionLadder.Instance.FloorCollection;
            var result = floors.Keys.Any(_ => Mathf.Approximately(_, position.y));
            result |= _data.IsEmpty(position);
            var offsetY = position.y - 0.01F;
            
            
            foreach (var floor in floors.Keys)
            {
                if (floor < offsetY)
                    continue;
                foreach (var building in floors[floor])
                {
                    var check = building.AABB1.Check(position, size);
                    if (check)
                    {
                        return false;
                    }
                }
            }
            
            return result;
        }

        protected void CheckAndHideFloor(Vector3 position, Vector3 size)
        {
            var floors = DataCollectionLadder.Instance.FloorCollection;
            
            // The values are copied with ToList because AddFloor can add a key while the loop
            // runs, which would break enumeration of the live collection.
            foreach (var floor in floors.Values.ToList())
            {
                var buildings = new List<NewBuildValue>();
                foreach (var building in floor)
                {
                    var check = building.AABB1.Check(position, size);
                    if (!check)
                        continue;
                    // For an overlapping building, climbs from the floor's first building height
                    // in 0.5625 steps. It takes at most eight steps (4.5 in all) and stops at the
                    // first spot that is not empty.
                    var climb = position;
                    climb.y = floor[0].Position.y;
                    HideResetObjects(floor);
                    for (int i = 0; i <= 7; i++)
                    {
                        climb.y += 0.5625F;
                        var empty = _data.IsEmpty(climb);
                        if (!empty)
                            break;
                        foreach (var floorBuilding in floor)
                        {
                            var checker = floorBuilding.AABB1.Check(climb, size);
                            // If a climbed spot hits any building of this floor, the buildings
                            // collected so far move to a new floor 0.5625 above the first one and
                            // the method ends. The list changes only right before returning, so
                            // the enumeration of floor never resumes afterwards.
                            if (checker)
                            {
                                if (buildings.Count != 0)
                                {
                                    DataCollectionLadder.Instance.AddFloor(floor.First().AABB1.Position.y + 0.5625F, buildings);
                                    foreach (var buildingV in buildings)
                                        floor.Remove(buildingV);
                                }
                                return;
                            }
                        }
                    }
                    // A building that no climb step blocks is queued for the new floor, dropped
                    // from the manager's AABB list and destroyed.
                    buildings.Add(building);
                    NewBuildManager.Instance.AABBs.Remove(building.AABB1);
                    GameObject.Destroy(building.GameObject);
                }

                if (buildings.Count == 0)
                    continue;
                
                // The new floor key is the AABB y of the first remaining building plus 0.5625.
                DataCollectionLadder.Instance.AddFloor(floor.First().AABB1.Position.y + 0.5625F, buildings);
                foreach (var buildingV in buildings)
                    floor.Remove(buildingV);
            }
        }
        
        public void ShowResetObjects()
        {
            var floors = DataCollectionLadder.Instance.FloorCollection;
            var height = _drawGizmo.transform.position.y;
            // Reactivates the last hidden sprites and clears IsHidden on top ladders above the
            // gizmo height. It then hides the sprites of every floor again.
            if (_resetGameObjects != null && _resetGameObjects.Count != 0)
            {
                foreach (var gameObject in _resetGameObjects)
                {
                    gameObject.SetActive(true);
                    if (gameObject.transform.position.y <= height)
                        continue;
                    var buildingLadder = gameObject.GetComponent<Preview.BuildingLadder>();
                    if (buildingLadder == null || !buildingLadder.IsTop)
                        continue;
                    gameObject.GetComponent<Preview.BuildingLadder>().IsHidden = false;
                }
                _resetGameObjects = null;
            }
            foreach (var floor in floors.Keys)
            {
                // Each HideResetObjects call starts a new list, so after this loop
                // _resetGameObjects holds only the last floor's sprites.
                HideResetObjects(floors[floor]);
            }
        }
        
        private void HideResetObjects(List<NewBuildValue> buildings)
        {
            _resetGameObjects = new List<GameObject>();
            foreach (var building in buildings)
            {
                // Inactive children are included, so a sprite that is already hidden is still
                // found.
                var componentInChildren = building.GameObject.GetComponentInChildren<SpriteRenderer>(true);
                var drawGizmoPosition = _drawGizmo.transform.position;
                var gameObject = componentInChildren.gameObject;
                
                // Only ladders whose sprite sits above the gizmo height and that are marked IsTop
                // get IsHidden set. Every sprite is deactivated regardless.
                if (gameObject.transform.position.y > drawGizmoPosition.y)
                {
                    var buildingLadder = gameObject.GetComponentInParent<BuildingLadder>();
                    if (buildingLadder != null && buildingLadder.IsTop)
                    {
                        buildingLadder.IsHidden = true;
                    }
                }
                
                _resetGameObjects.Add(gameObject);
                gameObject.SetActive(false);
            }
        }
    }
}
