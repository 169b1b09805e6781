/*
 * Picks a random spawn point by probing the physics scene with raycasts. GetNewPlace draws points
 * at height 40 and keeps the first one where the upward probes meet no Player-layer collider, the
 * downward probes meet no Block-layer collider, and IsFoundationUnderPlayer finds an object with a
 * Grid component. The two RayCast overloads share the same four corner probes, offset one unit on
 * x and z from the point.
 */
using System.Linq;
using UnityEngine;

namespace Save
{
    public class FindPlaceForPlayer
    {
        public bool IsFoundationUnderPlayer(Vector3 playerPosition)
        {
            var playerPos = playerPosition.ToVector3();
            var ray = new Ray(playerPos, playerPos.Down());

            // Only the nearest hit within 2 units counts: true when its transform carries a Grid
            // component, false on a miss or on any other object.
            if (Physics.Raycast(ray, out var hit, 2))
            {
                return hit.transform.TryGetComponent<Grid>(out _);
            }

            return false;
        }

        public Vector3 GetNewPlace()
        {
            // Integer Range excludes the upper bound, so X and Z fall in -1000..999; the height is
            // fixed at 40.
            // Tries again until a spot passes every check, with no limit; if no spot ever
            // qualifies, the search never ends.
            while (true)
            {
                var randomX = Random.Range(-1000, 1000);
                var randomZ = Random.Range(-1000, 1000);
                var newFree = new Vector3(randomX, 40, randomZ);

                // isRayCast means a Player-layer collider lies within 3 units above a corner;
                // isBlock means a Block-layer collider lies within 150 units below one.
                var isRayCast = RayCast(newFree);
                var isBlock = RayCast(newFree, "Block");

                if (isRayCast == false && isBlock == false &&
                    IsFoundationUnderPlayer(newFree))
                {
                    return newFree;
                }
            }
        }

        private bool RayCast(Vector3 playerPosition)
        {
            // The offset is put on x and z, so the four probes sit in the horizontal plane
            // around the point.
            Vector3 p1 = playerPosition.ToVector3() + new Vector3(1, 0, 1);
            Vector3 p2 = playerPosition.ToVector3() + new Vector3(-1, 0, -1);
            Vector3 p3 = playerPosition.ToVector3() + new Vector3(-1, 0, 1);
            Vector3 p4 = playerPosition.ToVector3() + new Vector3(1, 0, -1);
            // RaycastAll casts on every layer and collects all hits, so the layer filter happens
            // afterward in Check.
            var p2Ray = Physics.RaycastAll(p2, Vector3.up, 3);
            var p1Ray = Physics.RaycastAll(p1, Vector3.up, 3);
            var p3Ray = Physics.RaycastAll(p3, Vector3.up, 3);
            var p4Ray = Physics.RaycastAll(p4, Vector3.up, 3);
            bool p1Bool = Check(p1Ray, "Player");
            bool p2Bool = Check(p2Ray, "Player");
            bool p3Bool = Check(p3Ray, "Player");
            bool p4Bool = Check(p4Ray, "Player");
            bool isPLayer = p1Bool || p2Bool || p3Bool || p4Bool;

            return isPLayer;
        }

        /// <summary>
        /// NameToLayer turns the name into a layer index that is compared with each hit's
        /// GameObject layer; an empty hit array gives false.
        /// </summary>
        private bool Check(RaycastHit[] check, string layer) =>
            check.Any(i => i.transform.gameObject.layer == LayerMask.NameToLayer(layer));

        private bool RayCast(Vector3 playerPosition, string layer)
        {
            Vector3 p4 = playerPosition.ToVector3() + new Vector3(1, 0, -1);
            Vector3 p3 = playerPosition.ToVector3() + new Vector3(-1, 0, 1);
            Vector3 p2 = playerPosition.ToVector3() + new Vector3(-1, 0, -1);
            Vector3 p1 = playerPosition.ToVector3() + new Vector3(1, 0, 1);
            // The mask from GetMask limits these casts to that layer, so any hit at all means the
            // layer lies below a corner.
            var p2Ray = Physics.RaycastAll(p2, Vector3.down, 150, LayerMask.GetMask(layer));
            var p1Ray = Physics.RaycastAll(p1, Vector3.down, 150, LayerMask.GetMask(layer));
            var p3Ray = Physics.RaycastAll(p3, Vector3.down, 150, LayerMask.GetMask(layer));
            var p4Ray = Physics.RaycastAll(p4, Vector3.down, 150, LayerMask.GetMask(layer));
            return p1Ray.Length > 0 || p2Ray.Length > 0 || p3Ray.Length > 0 || p4Ray.Length > 0;
        }
    }
}
