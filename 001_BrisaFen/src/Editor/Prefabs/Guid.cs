/*
 * Gives a GameObject a persistent string identifier and finds the Prefab component that owns it.
 * Equality and hashing use only the serialized _guid string, so components on different objects
 * compare equal when their values match. The prefab lookup checks this object first and then each
 * ancestor in turn, and at each level it searches the other children's subtrees for a Prefab whose
 * AssetGuid equals this identifier. The ParentPrefab getter, Cache and OnEnable share that result
 * through _cachedParentPrefab. Static helpers turn a transform into a name path and back, and
 * search subtrees depth-first by identifier.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace BrisaFen.Editor.Prefabs
{
    [DisallowMultipleComponent]
    [ExecuteInEditMode]
    public sealed class Guid : MonoBehaviour
    {
        /// <summary>
        /// Filled lazily from this GameObject by the Prefab getter and by Cache; it stays null when
        /// the object has no Prefab.
        /// </summary>
        private Prefab _prefab;
        
        /// <summary>
        /// The serialized identifier, hidden in the Inspector and written by CreateGuid,
        /// OverrideGuid and CopyFrom.
        /// </summary>
        [SerializeField]
        [HideInInspector] 
        private string _guid;

        public string Value
        {
            get => _guid;
            private set => _guid = value;
        }
        /// <summary>
        /// A Prefab on this object wins; otherwise the result comes from the ancestor and
        /// sibling-subtree search behind ParentPrefab.
        /// </summary>
        public Prefab PrefabOrParentPrefab => (Prefab != null) ? Prefab : ParentPrefab;
        public Prefab Prefab
        {
            get
            {
                if (_prefab == null)
                {
                    TryGetComponent(out _prefab);
                }

                return _prefab;
            }
            private set => _prefab = value;
        }

        private Prefab _cachedParentPrefab;
        private bool _isCached;
        private bool _hasPrefab;

        public Prefab ParentPrefab
        {
            get
            {
                // The cached result is reused only while the cached prefab sits on this object's
                // direct parent. A prefab found on this object, on a grandparent or in a sibling
                // subtree fails that test, so the search runs again on each read.
                ref var cached = ref _cachedParentPrefab;

                if (_isCached == true 
                    && cached != null 
                    && cached.CachedTransform == transform.parent)
                {
                    return cached;
                }

                // The private overload repeats the parent check without _isCached and walks the
                // hierarchy when that check misses.
                var prefab = FindParentPrefab();

                cached = prefab;
                _isCached = true;

                _hasPrefab = prefab != null;

                return prefab;
            }
            private set => _parentPrefab = value;
        }
        private Prefab _parentPrefab;

        /// <summary>
        /// Nulls are handled by reference: two nulls are equal, and null never equals non-null;
        /// otherwise the result is the Value comparison in Equals(Guid).
        /// </summary>
        public static bool operator ==(Guid a, Guid b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return ReferenceEquals(a, b);
            }

            return a.Equals(b);
        }
        public static bool operator !=(Guid a, Guid b)
        {
            return (a == b) == false;
        }
        
        public static string NewGuid()
        {
            return System.Guid.NewGuid().ToString();
        }
        
        /// <summary>
        /// Builds the list of names by climbing parents until the parent is root, so root must be
        /// null or an ancestor of target. For A/B/C with root A it collects C and B, adds A, and
        /// reverses to [A, B, C]; with root null the top-level A is left out, giving [B, C].
        /// </summary>
        public static string[] PathTo(Transform target, Transform root = null)
        {
            var names = new List<string>();

            while (target.parent != root)
            {
                names.Add(target.name);
                target = target.parent;
            }

            if (root != null)
                names.Add(root.name);

            names.Reverse();
            
            return names.ToArray();
        }

        /// <summary>
        /// Resolves a path with one Transform.Find per segment, starting under target, so path
        /// needs at least one element.
        /// </summary>
        public static Transform FindChild(Transform target, string[] path)
        {
            var child = target.Find(path[0]);

            for (int i = 1; i < path.Length; ++i)
            {
                child = child.Find(path[i]);
            }

            return child;
        }
        
        /// <summary>
        /// Searches depth-first under transform for a Prefab whose AssetGuid equals prefabGuid.
        /// Transform itself is not checked, and a transform with no children returns null.
        /// </summary>
        private static Prefab FindPrefabWithGuidRecursive(Transform transform, string prefabGuid)
        {
            if (transform.childCount == 0)
            {
                return null;
            }
            
            Prefab prefab = null;
            
            // Each child's subtree is searched before the child itself, and the first hit ends the
            // loop.
            for (int i = 0; i < transform.childCount; ++i)
            {
                var child = transform.GetChild(i);
                var childChildCount = child.childCount;
                
                if (childChildCount > 0)
                {
                    prefab = FindPrefabWithGuidRecursive(child, prefabGuid);

                    if (prefab != null)
                    {
                        break;
                    }
                }
                
                if (child.TryGetComponent(out Prefab p))
                {
                    if (p.AssetGuid == prefabGuid)
                    {
                        prefab = p;
                        break;
                    }
                }
            }

            for (int i = 0; i < transform.childCount; i++)
            {
                Debug.Log(transform.GetChild(i).name);
                if (transform.GetChild(i).TryGetComponent(out Prefab p))
                {
                    if (p.AssetGuid == prefabGuid)
                    {
                        prefab = p;
                    }
                }
            }
            
            return prefab;
        }
        
        /// <summary>
        /// Searches depth-first under transform, but not transform itself, for the first object
        /// whose Guid.Value equals objectGuid. Each child's subtree is searched before the child.
        /// </summary>
        private static Transform FindChildWithGuidRecursive(Transform transform, string objectGuid)
        {
            if (transform.childCount == 0)
            {
                return null;
            }
            
            Transform childWithGuid = null;
            
            for (int i = 0; i < transform.childCount; ++i)
            {
                var child = transform.GetChild(i);
                var childChildCount = child.childCount;
                
                if (childChildCount > 0)
                {
                    childWithGuid = FindChildWithGuidRecursive(child, objectGuid);

                    if (childWithGuid != null)
                    {
                        break;
                    }
                }
                
                if (child.TryGetComponent(out Guid guid))
                {
                    if (guid.Value == objectGuid)
                    {
                        childWithGuid = guid.transform;
                        break;
                    }
                }
            }
            
            return childWithGuid;
        }

        /// <summary>
        /// Arguments that are not a Guid fall back to Object equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Guid guid)
            {
                return Equals(guid);
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// string.CompareTo compares using the current culture, not ordinally.
        /// </summary>
        public bool Equals(Guid guid)
        {
            return Value.CompareTo(guid.Value) == 0;
        }

        /// <summary>
        /// Requires equal Values first. It then compares both paths from below the top-level
        /// object, up to but not including the first segment named like root. Example: for paths
        /// [R, X] and [R, Y] with root R, both token lists are empty, so the result is true; for
        /// [P, R, X] and [Q, R, X] the lists are [P] and [Q], so it is false.
        /// </summary>
        public static bool HierarchyEquals(Guid a, Guid b, Transform root)
        {
            if (a == b)
            {
                var pathA = PathTo(a.transform);
                var pathB = PathTo(b.transform);
                var rootName = root.name;
                
                var tokensA = pathA.TakeWhile(_ => _ != rootName);
                var tokensB = pathB.TakeWhile(_ => _ != rootName);

                return tokensA.SequenceEqual(tokensB);
            }
            
            return false;
        }
        
        public static Transform FindChildWithGuid(Transform transform, Guid guid)
        {
            return FindChildWithGuidRecursive(transform, guid.Value);
        }
        
        /// <summary>
        /// Precedence: a Prefab on transform itself, then the nearest ancestor holding a Prefab,
        /// with each ancestor's other subtrees searched before climbing further.
        /// </summary>
        private static Prefab FindParentPrefab(Transform transform)
        {
            if (transform.TryGetComponent(out Prefab prefab))
            {
                return prefab;
            }

            var parent = transform.parent;
            var hasGuid = transform.TryGetComponent(out Guid guid);
            
            while (parent != null)
            {
                if (parent.TryGetComponent(out prefab))
                {
                    return prefab;
                }
                
                foreach (Transform child in parent)
                {
                    // An object without a Guid skips the sibling search entirely. Only the
                    // original object is skipped, so at higher levels the subtree that contains it
                    // is still searched.
                    if (child == transform || hasGuid == false)
                        continue;

                    // Sibling subtrees are searched for a prefab whose asset identifier matches
                    // this object's Guid value.
                    prefab = FindPrefabWithGuidRecursive(child, guid.Value);

                    if (prefab != null)
                    {
                        return prefab;
                    }
                }

                parent = parent.parent;
            }

            return null;
        }
        
        public override string ToString()
        {
            return $"{name}({Value})";
        }

        /// <summary>
        /// The hash follows Value, which keeps it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        /// <summary>
        /// A null value, or one equal to the owning prefab's AssetGuid, is rejected with only a
        /// warning. A Prefab on this object takes priority over ParentPrefab when reading that
        /// asset identifier.
        /// </summary>
        public void OverrideGuid(string value)
        {
            var assetGuid = (Prefab != null) ? Prefab.AssetGuid : ParentPrefab.AssetGuid;
            
            // Be careful not to break prefab link
            if (value == null || value == assetGuid)
            {
                Debug.LogWarning("GameObject already has prefab.");
                return;
            }
            
            _guid = value;
            Value = value;
            // Re-runs the prefab lookup, because the sibling-subtree match depends on the new
            // Value.
            Cache();
        }

        /// <summary>
        /// Writes a fresh System.Guid string in its default 8-4-4-4-12 hyphenated hex form and
        /// refreshes no cache.
        /// </summary>
        public void CreateGuid()
        {
            _guid = NewGuid();
        }
        
        /// <summary>
        /// Takes the identifier from the Guid of the other object's own or parent Prefab, not from
        /// other itself, and points this object's parent cache at that prefab. If other has no
        /// prefab, nothing changes.
        /// </summary>
        public void CopyFrom(Guid other)
        {
            var prefab = other.Prefab != null ? other.Prefab : other.ParentPrefab;

            if (ReferenceEquals(prefab, null))
            {
                Debug.Log("Guid.CopyFrom prefab == null");
                return;
            }

            _cachedParentPrefab = prefab;
            
            _guid = prefab.ObjectGuid.Value;            
        }
        
        /// <summary>
        /// Fills _prefab when it is empty and re-runs the cached parent lookup.
        /// </summary>
        public void Cache()
        {
            if (_prefab == null)
            {
                TryGetComponent(out _prefab);
            }
            
            ParentPrefab = FindParentPrefab();
        }

        /// <summary>
        /// Runs in edit mode too. After Cache, _isCached lets the ParentPrefab getter reuse the
        /// result.
        /// </summary>
        private void OnEnable()
        {
            Cache();

            _isCached = true;
        }

        /// <summary>
        /// Same as property ParentPrefab except it tries to get from cache first. Also caches result.
        /// </summary>
        /// <returns>Parent prefab or null.</returns>
        private Prefab FindParentPrefab()
        {
            // This check ignores _isCached, unlike the getter's, so a prefab stored by CopyFrom is
            // also reused here.
            ref var cached = ref _cachedParentPrefab;
            
            if (cached != null && cached.CachedTransform == transform.parent)
            {
                return cached;
            }
            
            // On a miss the full hierarchy walk runs, and its result, including null, replaces the
            // cache.
            var prefab = FindParentPrefab(transform);

            cached = prefab;
            _hasPrefab = prefab != null;

            return prefab;
        }
    } 
}
