// Stand-in for UnityEngine.AI (Unity engine). No navigation mesh is baked here: the walkable surface is the top
// of the scene's enabled colliders, so SamplePosition finds the nearest point on one of those tops. A
// NavMeshAgent holds its destination and settings; nothing walks it there.
using System.Linq;

namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public float distance { get; set; }
        public bool hit { get; set; }
    }

    public struct NavMeshBuildSettings
    {
        public int agentTypeID { get; set; }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        public static NavMeshBuildSettings GetSettingsByIndex(int index) { return new NavMeshBuildSettings(); }

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = Vector3.positiveInfinity, distance = float.PositiveInfinity };
            foreach (var c in Object.FindObjectsOfType<Collider>().Where(c => c.enabled))
            {
                var b = c.bounds;
                var top = new Vector3(Mathf.Clamp(sourcePosition.x, b.min.x, b.max.x), b.max.y, Mathf.Clamp(sourcePosition.z, b.min.z, b.max.z));
                var d = Vector3.Distance(top, sourcePosition);
                if (d <= maxDistance && d < hit.distance) hit = new NavMeshHit { position = top, distance = d, hit = true };
            }
            return hit.hit;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public int areaMask { get; set; } = NavMesh.AllAreas;
        public Vector3 destination { get; set; }
        public float speed { get; set; } = 3.5f;
        public bool SetDestination(Vector3 target) { destination = target; return true; }
    }
}
