// Stand-in for the A* Pathfinding Project (Pathfinding): a Seeker finds a straight-line path at once.
// Like a found path it runs start point, first node, last node, end point; with no graph here the
// nodes sit on the start and the end. Pathfinding.Util, .ClipperLib and
// .Astar3.Scripts.Utility.ObjectPools are imported by the game's files with nothing used from them.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public delegate void OnPathDelegate(Path p);

    /// <summary>Says which nodes a path may cross; no graph here, so nothing asks it.</summary>
    public interface ITraversalProvider { }

    public class Path
    {
        public List<Vector3> vectorPath = new List<Vector3>();
        public bool error { get; internal set; }
        public bool IsDone() { return true; }
        /// <summary>A path here is found when it is started, so there is nothing to wait for.</summary>
        public void BlockUntilCalculated() { }
    }

    public class ABPath : Path
    {
        public Vector3 startPoint;
        public Vector3 endPoint;
        public ITraversalProvider traversalProvider;
        internal OnPathDelegate Callback;

        public static ABPath Construct(Vector3 start, Vector3 end, OnPathDelegate callback = null)
        {
            return new ABPath { startPoint = start, endPoint = end, Callback = callback };
        }
    }

    public class Seeker : MonoBehaviour
    {
        public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback = null)
        {
            return StartPath(ABPath.Construct(start, end, null), callback);
        }

        public Path StartPath(Path p, OnPathDelegate callback = null)
        {
            if (p is ABPath ab)
            {
                p.vectorPath = new List<Vector3> { ab.startPoint, ab.startPoint, ab.endPoint, ab.endPoint };
                ab.Callback?.Invoke(p);
            }
            callback?.Invoke(p);
            return p;
        }
    }

    /// <summary>Sets an AI's destination to the target; there is no moving AI here to follow it.</summary>
    public class AIDestinationSetter : MonoBehaviour
    {
        public Transform target;
    }
}



