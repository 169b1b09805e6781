/*
 * Draws candidate sea routes between map points as coloured line renderers, using an A* Seeker
 * that finds each route synchronously. Init must run first: it creates the working lists, makes
 * this object the parent of everything created, and collects point positions from the scene's
 * Anchors and IslandPoints objects. StartToEnd, StartToAll and AllToAll each destroy the lines
 * drawn before, refill the point list and hand it to AddRange, which searches a route for each
 * pair; GetPath draws and returns one route.
 */
namespace Survival.GlobalMap.MapView.Other {
    using System.Collections.Generic;
    using System.Linq;
    using Islands.Data;
    using Pathfinding;
    using UnityEngine;

    public class PathMaker : MonoBehaviour {
        [SerializeField, Header("Refferences")]
        private Seeker _seeker;

        [SerializeField] private GameObject _pathPrefab;
        [SerializeField] private Transform  _paths;

        [SerializeField, Header("Points")]
        private Transform _islands;

        [SerializeField] private Transform _anchors;

        [SerializeField, Header("Paths")]
        private Transform _start;

        [SerializeField] private Transform _end;

        /// <summary>
        /// Points that AddRange pairs up; Init fills it, and each drawing method clears and refills
        /// it.
        /// </summary>
        private List<Vector3>     _points;
        private List<GameObject>  _createdPaths;
        private Dictionary<int, Transform>     _anchorsDictionary;
        private Dictionary<Index, Transform> _islandsDictionary;

        /// <summary>
        /// Leaves the found route drawn under this object and returns its corner points.
        /// </summary>
        public List<Vector3> GetPath(Transform start, Transform end) {
            var path = AddPath(start.position, end.position);
            return path.vectorPath;
        }

        /// <summary>
        /// BlockUntilCalculated holds the caller until the Seeker finishes, so vectorPath is
        /// complete when read. Each segment is also drawn in the scene view for one second.
        /// </summary>
        private Path AddPath(Vector3 start, Vector3 end) {
            var path = _seeker.StartPath(start, end);
            path.BlockUntilCalculated();

            for (var i = 1; i < path.vectorPath.Count; i++)
                Debug.DrawLine(path.vectorPath[i - 1], path.vectorPath[i], Color.red, 1);

            AddPath(path);

            return path;
        }

        /// <summary>
        /// With these two points AddRange runs three searches: start to start, start to end and end
        /// to end.
        /// </summary>
        public void StartToEnd() {
            _createdPaths.ForEach(DestroyImmediate);
            _createdPaths.Clear();

            // AddRange starts at the first point of the new list.
            var first = 0;

            _points.Clear();
            _points.Add(_start.position);
            _points.Add(_end.position);

            AddRange(first);
        }

        /// <summary>
        /// Uses the direct children of the anchors and islands roots, anchors first; start and end
        /// are left out.
        /// </summary>
        public void StartToAll() {
            _createdPaths.ForEach(DestroyImmediate);
            _createdPaths.Clear();

            var first = 0;

            _points.Clear();

            _points.AddRange(_anchors.Cast<Transform>().Select(t => t.position));
            _points.AddRange(_islands.Cast<Transform>().Select(t => t.position));

            AddRange(first);
        }

        /// <summary>
        /// With n points AddRange runs n(n+1)/2 blocking searches, so 10 points already mean 55.
        /// </summary>
        public void AllToAll() {
            _createdPaths.ForEach(DestroyImmediate);
            _createdPaths.Clear();

            var first = 0;

            _points.Clear();
            _points.Add(_start.position);
            _points.Add(_end.position);

            _points.AddRange(_anchors.Transform((t) => t.position));
            _points.AddRange(_islands.Transform((t) => t.position));

            AddRange(first);
        }

        /// <summary>
        /// Destroys back to front so indices stay valid as children go; this also removes the
        /// marker objects Init created.
        /// </summary>
        public void ClearAll() {
            for (int i = _points.Count; i > 0 ; i--) {
                _points.RemoveAt(i - 1);
            }
            for (int i = _paths.childCount; i > 0; i--) {
                DestroyImmediate(_paths.GetChild(i - 1).gameObject);
            }
        }

        /// <summary>
        /// Since j starts at i, every unordered pair is searched once, including each point with
        /// itself.
        /// </summary>
        private void AddRange(int first) {
            for (var i = first; i < _points.Count; i++)
            for (var j = i; j < _points.Count; j++) {
                var startPoint = _points.ElementAt(i);
                var endPoint = _points.ElementAt(j);

                var path = AddPath(startPoint, endPoint);
            }
        }

        /// <summary>
        /// A route without points gets no object; otherwise a child of the paths root holds a
        /// LineRenderer through all its points, with a three-key colour gradient at full opacity.
        /// </summary>
        private void AddPath(Path path) {
            if (path.vectorPath.Count == 0) return;

            var points = path.vectorPath;

            var pathObject = new GameObject(3 + "." + 2 + " - " + path.vectorPath.Count);
            _createdPaths.Add(pathObject);

            pathObject.transform.SetParent(_paths);

            var line = pathObject.AddComponent<LineRenderer>();

            line.positionCount = points.Count;
            line.SetPositions(points.ToArray());

            var gradient = new Gradient();

            gradient.SetKeys (new GradientColorKey[] {
                    new GradientColorKey (new Color (0x6F / 255f, 0xD7 / 255f, 0xCF / 255f), 0),
                    new GradientColorKey (new Color (0x00 / 255f, 0x9A / 255f, 0xCF / 255f), 0.5f),
                    new GradientColorKey (new Color (0x04 / 255f, 0x33 / 255f, 0x9C / 255f), 1)
                },
                new GradientAlphaKey[] {
                    new GradientAlphaKey (1, 0),
                    new GradientAlphaKey (1, 1)
                });
            line.colorGradient = gradient;
        }

        /// <summary>
        /// Records each island's index against the first transform found for it and adds a marker
        /// object and a point per found position.
        /// </summary>
        private void AddPointsIslands(Transform islands) {
            _islandsDictionary = new Dictionary<Index, Transform>();
            var islandsCount = islands.childCount;

            for (var x = 0; x < islandsCount; x++) {
                var island = islands.GetChild(x);
                var points = island.GetComponentInChildren<Transform>()
                    .Transform(p => p);

                var index = island.GetComponent<MarkerButton>().GetIndex();
                // The archipelago is zeroed before the index becomes a key, so indices differing
                // only there collide, and Dictionary.Add throws on a duplicate.
                index.Arcipelago = 0;
                _islandsDictionary.Add(index, points.First());

                for (var i = 0; i < points.Count(); i++) {
                    var colliderPoint = new GameObject("Point");
                    var point = points.ElementAt(i);

                    colliderPoint.transform.position = point.position;
                    colliderPoint.transform.parent = _paths;
                    _points.Add(point.position);
                }
            }
        }

        /// <summary>
        /// Keyed by the anchor's child order (0, 1, 2 and so on) instead of a marker index.
        /// </summary>
        private void AddPointsAnchors(Transform anchors) {
            _anchorsDictionary = new Dictionary<int, Transform>();
            var anchorsCount = anchors.childCount;

            for (var x = 0; x < anchorsCount; x++) {
                var anchor = anchors.GetChild(x);
                var points = anchor.GetComponentInChildren<Transform>()
                    .Transform(p => p);

                _anchorsDictionary.Add(x, points.First());

                for (var i = 0; i < points.Count(); i++) {
                    var colliderPoint = new GameObject("Point");
                    var point = points.ElementAt(i);

                    colliderPoint.transform.position = point.position;
                    colliderPoint.transform.parent = _paths;
                    _points.Add(point.position);
                }
            }
        }

        /// <summary>
        /// GameObject.Find only finds active objects by name, so both roots must exist and be
        /// active or GetComponent fails.
        /// </summary>
        public void Init() {
            _paths = gameObject.GetComponent<Transform>();
            _points = new List<Vector3>();
            _createdPaths = new List<GameObject>();

            _anchors = GameObject.Find("Anchors").GetComponent<Transform>();
            _islands = GameObject.Find("IslandPoints").GetComponent<Transform>();

            AddPointsAnchors(_anchors);
            AddPointsIslands(_islands);
        }
    }
}
