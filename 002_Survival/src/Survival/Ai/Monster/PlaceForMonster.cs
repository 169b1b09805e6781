/*
 * Finds spots on the terrain for a monster around the top-priority target, using the injected
 * MinMaxRadius range and the box collider in Saves.LocationApexPoint. GetPositionOnSand casts a
 * ray down from 50 units above a point and takes a terrain-collider hit. Vector3.zero stands for
 * "no spot" across every method here, and CheckForOpening skips such results.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Survival.Ai.Targets;
using Survival.Ai.Targets.TargetRealisations;
using Survival.Helpers;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Ai.Monster
{
    public class PlaceForMonster
    {
        [Inject] private readonly IEnemyTargetsManager _targetsManager;
        
        [Inject(Id = "MinMaxRadius")] private readonly Range MinMaxRadius;
        
        /// <summary>
        /// Rotation stays identity unless the fallback is used, in which case it carries the random
        /// yaw.
        /// </summary>
        public Vector3 GetPosition(out Quaternion rotation)
        {
            var position = Vector3.zero;

            rotation = Quaternion.identity;

            var player = _targetsManager.GetMorePriority();
            if (player == null ) return position;
            
            var playerPosition = player.Position;
            
            var radius = Random.Range(MinMaxRadius.Min, MinMaxRadius.Max);
            // The point lies anywhere inside a disc of this radius, so it can be nearer to the
            // player than MinMaxRadius.Min.
            var circlePoint = Random.insideUnitCircle * (radius);
            Vector3 randomDirection = new Vector3(circlePoint.x, 0, circlePoint.y);
            
            position = randomDirection + new Vector3(playerPosition.x, 0, playerPosition.z);
            position = GetPositionOnSand(position);
            
            if (position == default)
            {
                // Fallback: a random yaw and a point at radius plus 0.5 from the player's actual
                // position, on the ring rather than inside it.
                rotation = Quaternion.Euler(new Vector3(0,-Random.Range(0f,360f), 0));
                var newPos = playerPosition + rotation * Vector3.forward * (radius + 0.5f);
                
                position = GetPositionOnSand(newPos);
            }

            if (position == default)
            {
                position = Vector3.zero;
            }

            return position;
        }

        public Vector3 GetPositionOnSand(Vector3 position)
        {
            var ray = new Ray(position + new Vector3(0,50,0), new Vector3(0,-1,0));
            
            var raycasts = Physics.RaycastAll(ray, 1000);
            
            var find = raycasts.FirstOrDefault(x => x.collider is TerrainCollider);

            // With no terrain collider hit, FirstOrDefault yields the default struct, which
            // becomes zero here.
            if (find.Equals(default(RaycastHit))) return Vector3.zero;
            
            // The hit point is already in world space.
            position = new Vector3 (find.point.x, find.point.y, find.point.z);
            
            return position;
        }

        public Vector3 GetBehindPlayer(Vector3 start)
        {
            var player = _targetsManager.GetMorePriority();
            
            if (player == null) return Vector3.zero;

            var posPlayer = player.Position;
            posPlayer.y = start.y;
            
            // For example, with start (0,y,0), the player at (10,_,0) and Min 4, the result is
            // (14.4,y,0). If start and player share x and z, the direction is zero and the
            // player's position is returned.
            var point = posPlayer + (posPlayer - start).normalized * MinMaxRadius.Min * 1.1f;
            
            return point;
        }

        /// <summary>
        /// The player is only needed to exist; the point is the box centre plus an integer offset
        /// on x and z from -20 to 19, since the integer Random.Range excludes its upper bound.
        /// </summary>
        public Vector3 GetRandomFromPlayer()
        {
            var player = _targetsManager.GetMorePriority();
            if (player == null) return Vector3.zero;

            BoxCollider areaPosition = Saves.LocationApexPoint;
            
            var vec = new Vector3 (Random.Range(-20, 20), 0 , Random.Range(-20, 20));
            var area = (areaPosition.transform.position + areaPosition.center + vec);
            
            return area;
        }

        private IEnemyTarget GetTarget()
        {
            return null;
        }

        public bool RestrictedArea(Vector3 point, float radius = 1)
        {
            var bounds = Saves.LocationApexPoint.bounds;

            Vector3[] listPointsRoom = new Vector3[8];

            listPointsRoom[0] = new Vector3(bounds.min.x, bounds.min.y, bounds.min.z);
            listPointsRoom[1] = new Vector3(bounds.max.x, bounds.min.y, bounds.min.z);
            listPointsRoom[2] = new Vector3(bounds.max.x, bounds.max.y, bounds.min.z);
            listPointsRoom[3] = new Vector3(bounds.min.x, bounds.max.y, bounds.min.z);

            listPointsRoom[4] = new Vector3(bounds.min.x, bounds.min.y, bounds.max.z);
            listPointsRoom[5] = new Vector3(bounds.max.x, bounds.min.y, bounds.max.z);
            listPointsRoom[6] = new Vector3(bounds.max.x, bounds.max.y, bounds.max.z);
            listPointsRoom[7] = new Vector3(bounds.min.x, bounds.max.y, bounds.max.z);
            
            // The helper result is truncated toward zero before the compare, so any value strictly
            // between -1 and 1 counts as inside the restricted area.
            return (int) GeometryUtility.DistanceToPolygon(point, listPointsRoom, radius) == 0;
        }

        /// <summary>
        /// The points where the monster may come out of the ground.
        /// </summary>
        public List<Vector3> CheckList { get; } = new List<Vector3>();

        /// <summary>
        /// Looks for a point by the top target to come out at.
        /// </summary>
        public void CheckForOpening()
        {
            // Cleared first, so the list holds at most the one point found on this call.
            CheckList.Clear();
            var position = GetPosition(out _);
            if (position != Vector3.zero)
                CheckList.Add(position);
        }
    }
}
