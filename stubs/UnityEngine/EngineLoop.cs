// Stand-in for Unity's player loop (Unity engine): keeps the scene's objects, sends the MonoBehaviour
// messages (Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy), steps
// coroutines and timed calls, and advances Time one frame per Frame(). The start calls Frame(), and Quit() as it leaves.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineLoop
    {
        static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly HashSet<GameObject> Kept = new HashSet<GameObject>();
        static readonly List<MonoBehaviour> ToStart = new List<MonoBehaviour>();
        static readonly List<Timed> Timers = new List<Timed>();
        static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();

        class Timed { public float At; public float Repeat; public Action Call; public MonoBehaviour Owner; public string Method; }

        /// <summary>Every frame's Update and LateUpdate also reach these (the contexts' tick hooks).</summary>
        public static event Action Updated, LateUpdated;

        internal static void Register(GameObject go) { Objects.Add(go); Version++; }
        internal static void Unregister(GameObject go) { Objects.Remove(go); Kept.Remove(go); Version++; }
        /// <summary>Changes as objects or components come and go (what the physics' collider list is kept by).</summary>
        internal static int Version;
        internal static void KeepOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) Kept.Add(go.transform.root.gameObject);
        }
        internal static IEnumerable<GameObject> SceneObjects() { return Objects.Where(g => !g.IsAsset && !g.Destroyed).ToList(); }

        /// <summary>Destroys every scene object not kept by DontDestroyOnLoad (a scene change).</summary>
        public static void UnloadScene()
        {
            foreach (var go in SceneObjects().Where(g => g.transform.parent == null && !Kept.Contains(g)))
                Object.Destroy(go);
        }

        public static void Send(object target, string message) { Send(target, message, null); }

        /// <summary>The message with one argument (OnApplicationPause(bool)), or none when arg is null.</summary>
        public static void Send(object target, string message, object arg)
        {
            if (target == null) return;
            var types = arg == null ? Type.EmptyTypes : new[] { arg.GetType() };
            var key = (target.GetType(), arg == null ? message : message + "(" + types[0].Name + ")");
            if (!Methods.TryGetValue(key, out var m))
            {
                for (var t = target.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
                Methods[key] = m;
            }
            if (m == null) return;
            try
            {
                var result = m.Invoke(target, arg == null ? null : new[] { arg });
                if (result is System.Collections.IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Added(Component c)
        {
            Version++;
            if (c is MonoBehaviour m && !c.gameObject.IsAsset && c.gameObject.activeInHierarchy) Wake(m);
        }
        internal static void Activate(GameObject go)
        {
            if (go.IsAsset || !go.activeInHierarchy) return;
            foreach (var m in go.Behaviours(true).ToList()) if (m.gameObject.activeInHierarchy) Wake(m);
        }
        static void Wake(MonoBehaviour m)
        {
            if (!m.Awoken) { m.Awoken = true; Send(m, "Awake"); }
            if (m.enabled && !m.Destroyed) { Send(m, "OnEnable"); if (!m.Started) ToStart.Add(m); }
        }
        internal static void EnabledChanged(MonoBehaviour m, bool enabled)
        {
            if (enabled) Wake(m); else Send(m, "OnDisable");
        }
        internal static void Removed(Component c)
        {
            Version++;
            if (c is MonoBehaviour m && m.Awoken)
            {
                if (m.isActiveAndEnabled) Send(m, "OnDisable");
                Send(m, "OnDestroy");
                m.StopAllCoroutines();
                CancelInvoke(m, null);
            }
        }

        internal static void After(float seconds, Action call) { Timers.Add(new Timed { At = Time.time + seconds, Call = call }); }
        internal static void Repeat(MonoBehaviour owner, string method, float time, float rate)
        {
            Timers.Add(new Timed { At = Time.time + time, Repeat = rate, Owner = owner, Method = method, Call = () => Send(owner, method) });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            Timers.RemoveAll(t => t.Owner == owner && (method == null || t.Method == method));
        }

        /// <summary>One frame: Start for new behaviours, FixedUpdate, the physics' trigger messages, Update, coroutines, timed calls, LateUpdate.</summary>
        public static void Frame()
        {
            Time.Advance();
            var starting = ToStart.ToList();
            ToStart.Clear();
            foreach (var m in starting) if (!m.Destroyed && !m.Started && m.isActiveAndEnabled) { m.Started = true; Send(m, "Start"); }
            var live = Live();
            // FixedUpdate runs exactly once per frame here, followed by one physics step, unlike
            // Unity, which runs FixedUpdate and physics zero or more times per frame at the fixed
            // timestep.
            foreach (var m in live) if (m.isActiveAndEnabled) Send(m, "FixedUpdate");
            Physics.Step();
            foreach (var m in live) if (m.isActiveAndEnabled) Send(m, "Update");
            Updated?.Invoke();
            foreach (var m in live) foreach (var c in m.Coroutines.ToList()) if (m.isActiveAndEnabled) c.Step();
            foreach (var t in Timers.Where(t => t.At <= Time.time).ToList())
            {
                if (t.Owner != null && t.Owner.Destroyed) { Timers.Remove(t); continue; }
                if (t.Repeat > 0f) t.At += t.Repeat; else Timers.Remove(t);
                t.Call();
            }
            foreach (var m in live) if (m.isActiveAndEnabled) Send(m, "LateUpdate");
            LateUpdated?.Invoke();
        }

        /// <summary>
        /// Leaving, as Unity's player does: OnApplicationPause(true), then OnApplicationQuit, to every active
        /// behaviour; then Application.quitting, and PlayerPrefs are written.
        /// </summary>
        public static void Quit()
        {
            var live = SceneObjects().SelectMany(g => g.Components.OfType<MonoBehaviour>()).Where(m => m.Awoken && m.isActiveAndEnabled).ToList();
            foreach (var m in live) Send(m, "OnApplicationPause", true);
            foreach (var m in live) if (!m.Destroyed) Send(m, "OnApplicationQuit");
            Application.Quitting();
            PlayerPrefs.Save();
        }

        static List<MonoBehaviour> Live()
        {
            return SceneObjects().SelectMany(g => g.Components.OfType<MonoBehaviour>()).Where(m => m.Started && !m.Destroyed).ToList();
        }
    }
}
