// Stand-in for Unity's physics (Unity engine): LayerMask, Ray, RaycastHit, Physics, Physics2D, the colliders,
// CharacterController, Rigidbody and Collision. Nothing is simulated: queries answer from the enabled colliders
// of the scene's active objects, each taken as a box (its world bounds from transform, center and size/radius);
// a trigger takes part in no query, and each frame's step tells a body coming into it or leaving it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Each 3D query goes through Colliders, which rereads the scene's colliders only when
    /// EngineLoop.Version has changed and then filters them by layer and state. Raycast and
    /// RaycastAll share Cast's slab test against each collider's world box, and the overlap queries
    /// test that box as well. Step keeps the pairs it found on its last call and compares each new
    /// set with them. CharacterController grounding and Move rest on Physics.Raycast straight down
    /// from the capsule's middle.
    /// </summary>
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    [Serializable]
    public struct LayerMask
    {
        // The project's layer table: Unity's own, then the game's layers whose numbers its code names (Ground is 7).
        static readonly List<string> Names = new List<string>
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "Ground"
        };
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

        /// <summary>The layer of a name; a name not in the table takes the next free layer from 8 on.</summary>
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            var i = Names.IndexOf(layerName);
            if (i >= 0) return i;
            if (Names.Count >= 32) return -1;
            Names.Add(layerName);
            return Names.Count - 1;
        }
        public static string LayerToName(int layer) { return layer >= 0 && layer < Names.Count ? Names[layer] : ""; }
        public static int GetMask(params string[] layerNames)
        {
            var mask = 0;
            foreach (var n in layerNames)
            {
                var layer = NameToLayer(n);
                if (layer >= 0) mask |= 1 << layer;
            }
            return mask;
        }
    }

    public struct Ray
    {
        Vector3 _direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; _direction = direction.normalized; }
        public Vector3 origin { get; set; }
        public Vector3 direction { get { return _direction; } set { _direction = value.normalized; } }
        public Vector3 GetPoint(float distance) { return origin + _direction * distance; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public const int AllLayers = ~0;

        static Collider[] _colliders;
        static int _version = -1;

        static IEnumerable<Collider> Colliders(int layerMask)
        {
            // The scene's colliders are looked up again only once objects or components have come or gone.
            if (_version != EngineLoop.Version) { _colliders = Object.FindObjectsOfType<Collider>(true); _version = EngineLoop.Version; }
            // Triggers are dropped from every query here, unlike Unity, where queries hit triggers
            // by default (Physics.queriesHitTriggers).
            return _colliders.Where(c => !c.Destroyed && !c.gameObject.IsAsset && c.gameObject.activeInHierarchy && c.enabled
                && (layerMask & (1 << c.gameObject.layer)) != 0 && !c.isTrigger);
        }

        static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

        /// <summary>The physics step's trigger messages: a body (a character controller, or a collider with a Rigidbody) whose box
        /// comes into a trigger's, or leaves it, sends OnTriggerEnter or OnTriggerExit to the behaviours of both objects.</summary>
        internal static void Step()
        {
            if (_version != EngineLoop.Version) Colliders(AllLayers);
            var live = _colliders.Where(c => !c.Destroyed && !c.gameObject.IsAsset && c.gameObject.activeInHierarchy && c.enabled).ToList();
            var bodies = live.Where(c => !c.isTrigger && (c is CharacterController || c.GetComponent<Rigidbody>() != null)).ToList();
            var now = new HashSet<(Collider, Collider)>(from t in live where t.isTrigger from b in bodies
                where b.gameObject != t.gameObject && t.bounds.Intersects(b.bounds) select (t, b));
            foreach (var pair in now.Where(p => !_touching.Contains(p))) Tell(pair, "OnTriggerEnter");
            foreach (var pair in _touching.Where(p => !now.Contains(p) && !p.Item1.Destroyed && !p.Item2.Destroyed)) Tell(pair, "OnTriggerExit");
            _touching = now;
        }

        static void Tell((Collider trigger, Collider body) pair, string message)
        {
            foreach (var m in pair.trigger.GetComponents<MonoBehaviour>()) EngineLoop.Send(m, message, pair.body);
            foreach (var m in pair.body.GetComponents<MonoBehaviour>()) EngineLoop.Send(m, message, pair.trigger);
        }

        /// <summary>Every collider the ray meets within maxDistance, nearest first; a ray starting inside a collider does not meet it.</summary>
        static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            var dir = direction.normalized;
            var hits = new List<RaycastHit>();
            if (dir == Vector3.zero) return hits;
            foreach (var c in Colliders(layerMask))
            {
                var b = c.bounds;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                var axisNear = 0;
                var inside = true;
                for (var a = 0; a < 3 && inside; a++)
                {
                    float o = origin[a], d = dir[a], lo = b.min[a], hi = b.max[a];
                    if (Math.Abs(d) < 1e-8f) { inside = o >= lo && o <= hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    if (t1 > near) { near = t1; axisNear = a; }
                    far = Math.Min(far, t2);
                    inside = near <= far;
                }
                if (!inside || near < 0f || near > maxDistance) continue;
                var normal = Vector3.zero;
                // Spheres and capsules are hit as their boxes, so the normal is a box face's axis
                // normal, unlike Unity, which gives the surface normal of the shape.
                normal[axisNear] = dir[axisNear] > 0 ? -1f : 1f;
                hits.Add(new RaycastHit { point = origin + dir * near, normal = normal, distance = near, collider = c });
            }
            return hits.OrderBy(h => h.distance).ToList();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction) { return Raycast(origin, direction, float.PositiveInfinity); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return Raycast(origin, direction, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return Raycast(origin, direction, out _, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            var hits = Cast(origin, direction, maxDistance, layerMask);
            hitInfo = hits.FirstOrDefault();
            return hits.Count > 0;
        }
        public static bool Raycast(Ray ray) { return Raycast(ray.origin, ray.direction); }
        public static bool Raycast(Ray ray, float maxDistance) { return Raycast(ray.origin, ray.direction, maxDistance); }
        public static bool Raycast(Ray ray, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, maxDistance, layerMask); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask); }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction) { return RaycastAll(origin, direction, float.PositiveInfinity); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) { return RaycastAll(origin, direction, maxDistance, DefaultRaycastLayers); }
        /// <summary>
        /// Hits come sorted nearest first, whereas Unity's RaycastAll gives them in no set order.
        /// </summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return Cast(origin, direction, maxDistance, layerMask).ToArray(); }
        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray.origin, ray.direction); }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return RaycastAll(ray.origin, ray.direction, maxDistance); }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return RaycastAll(ray.origin, ray.direction, maxDistance, layerMask); }

        /// <summary>A capsule swept along direction, taken as the box around its two end spheres.</summary>
        public static RaycastHit[] CapsuleCastAll(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float maxDistance) { return CapsuleCastAll(point1, point2, radius, direction, maxDistance, DefaultRaycastLayers); }
        public static RaycastHit[] CapsuleCastAll(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float maxDistance, int layerMask)
        {
            var b = new Bounds((point1 + point2) / 2f, Vector3.zero);
            b.Encapsulate(point1); b.Encapsulate(point2);
            b.Expand(radius * 2f);
            var end = b;
            end.center += direction.normalized * maxDistance;
            b.Encapsulate(end);
            // Each hit's point is the box's point nearest point1, its distance is measured from
            // point1, and its normal stays zero, unlike Unity, which reports contact point, normal
            // and distance along the sweep.
            return Colliders(layerMask).Where(c => c.bounds.Intersects(b))
                .Select(c => new RaycastHit { collider = c, point = c.bounds.ClosestPoint(point1), distance = Vector3.Distance(c.bounds.ClosestPoint(point1), point1) })
                .OrderBy(h => h.distance).ToArray();
        }

        static Bounds Box(Vector3 center, Vector3 halfExtents, Quaternion orientation)
        {
            var b = new Bounds(center, Vector3.zero);
            for (var i = 0; i < 8; i++)
                b.Encapsulate(center + orientation * new Vector3((i & 1) == 0 ? -halfExtents.x : halfExtents.x,
                    (i & 2) == 0 ? -halfExtents.y : halfExtents.y, (i & 4) == 0 ? -halfExtents.z : halfExtents.z));
            return b;
        }

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents) { return OverlapBox(center, halfExtents, Quaternion.identity); }
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation) { return OverlapBox(center, halfExtents, orientation, AllLayers); }
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask)
        {
            var box = Box(center, halfExtents, orientation);
            return Colliders(layerMask).Where(c => c.bounds.Intersects(box)).ToArray();
        }
        public static int OverlapBoxNonAlloc(Vector3 center, Vector3 halfExtents, Collider[] results, Quaternion orientation) { return OverlapBoxNonAlloc(center, halfExtents, results, orientation, AllLayers); }
        public static int OverlapBoxNonAlloc(Vector3 center, Vector3 halfExtents, Collider[] results, Quaternion orientation, int layerMask)
        {
            var found = OverlapBox(center, halfExtents, orientation, layerMask);
            var n = Math.Min(found.Length, results.Length);
            Array.Copy(found, results, n);
            return n;
        }
        public static bool CheckBox(Vector3 center, Vector3 halfExtents) { return OverlapBox(center, halfExtents).Length > 0; }
        public static bool CheckBox(Vector3 center, Vector3 halfExtents, Quaternion orientation) { return OverlapBox(center, halfExtents, orientation).Length > 0; }
        public static bool CheckBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask) { return OverlapBox(center, halfExtents, orientation, layerMask).Length > 0; }

        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            // A collider counts if the sphere reaches its world box, not its true shape as in
            // Unity: a sphere collider of radius 0.5 at the origin is found from (0.6, 0.6, 0)
            // with radius 0.2, since the box edge lies about 0.14 away.
            return Colliders(layerMask).Where(c => c.bounds.SqrDistance(position) <= radius * radius).ToArray();
        }
    }

    public partial class Collider : Component
    {
        /// <summary>A trigger's box stops nothing: bodies pass into it, and it tells them (see Physics.Step).</summary>
        public bool isTrigger;
        bool _enabled = true;
        public bool enabled { get { return _enabled; } set { _enabled = value; } }
        /// <summary>The local box of the collider (center and size, before the transform's scale).</summary>
        internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }
        public virtual Bounds bounds
        {
            get
            {
                var t = transform;
                var local = LocalBox;
                var scale = t.lossyScale;
                var half = Vector3.Scale(local.extents, new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)));
                var center = t.TransformPoint(local.center);
                var b = new Bounds(center, Vector3.zero);
                for (var i = 0; i < 8; i++)
                    b.Encapsulate(center + t.rotation * new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z));
                return b;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Bounds LocalBox { get { return new Bounds(center, size); } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override Bounds LocalBox { get { return new Bounds(center, Vector3.one * radius * 2f); } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        internal override Bounds LocalBox { get { return new Bounds(center, new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f)); } }
    }

    public class TerrainCollider : Collider { }

    /// <summary>Grounded when a collider lies just below it; Move carries it and stops it on the ground.</summary>
    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public Vector3 velocity { get { return Vector3.zero; } }
        /// <summary>
        /// A fresh raycast on each read, unlike Unity, where it tells whether the last Move touched
        /// ground.
        /// </summary>
        public bool isGrounded { get { return Ground(0.1f, out _); } }
        internal override Bounds LocalBox { get { return new Bounds(center, new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f)); } }

        /// <summary>The capsule stays upright however the body turns, as Unity's does.</summary>
        public override Bounds bounds
        {
            get
            {
                var scale = transform.lossyScale;
                return new Bounds(transform.position + Vector3.Scale(center, scale),
                    Vector3.Scale(LocalBox.size, new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z))));
            }
        }

        /// <summary>How far the top of the collider under the capsule's middle stands above its bottom (below it: negative), when it is within reach below the bottom.</summary>
        bool Ground(float reach, out float above)
        {
            var b = bounds;
            var hit = Physics.Raycast(b.center, Vector3.down, out var h, b.extents.y + reach);
            above = h.point.y - b.min.y;
            return hit;
        }

        /// <summary>The gap Unity's controller keeps between its capsule and what it stands on (its skin width).</summary>
        const float SkinWidth = 0.08f;

        /// <summary>Moves by motion; a move down stops a skin's width over the top of the collider below, and a capsule sunk
        /// into it stands up on it.</summary>
        public void Move(Vector3 motion)
        {
            if (motion.y < 0f && Ground(SkinWidth - motion.y, out var above))
                motion.y = above + SkinWidth;
            // Only downward motion is checked: sideways and upward motion passes through colliders
            // and nothing is returned, unlike Unity, whose Move stops and slides at colliders and
            // returns CollisionFlags.
            transform.position += motion;
        }
    }

    /// <summary>Holds what is set on it; nothing is simulated, so forces only change velocity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                // With no mass here, Force acts as Acceleration and Impulse as VelocityChange, and
                // velocity changes at once; in Unity, Force and Impulse are divided by mass and
                // take effect at the next physics step.
                case ForceMode.Force: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                default: velocity += force; break;
            }
        }
    }

    /// <summary>What OnCollision* messages get; nothing is simulated, so none are sent.</summary>
    public class Collision { }

    /// <summary>2D physics: there are no 2D colliders here, so nothing is hit.</summary>
    public class Collider2D : Behaviour { }

    public struct RaycastHit2D
    {
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public float distance { get; set; }
        public Collider2D collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public static RaycastHit2D GetRayIntersection(Ray ray) { return default; }
        public static RaycastHit2D GetRayIntersection(Ray ray, float distance) { return default; }
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end) { return default; }
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) { return default; }
        public static Collider2D OverlapPoint(Vector2 point) { return null; }
    }
}
