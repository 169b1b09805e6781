// Stand-in for Zenject (dependency injection): the contexts the host builds. ProjectContext holds the
// container every scene's container falls back on; SceneContext.Run installs a scene (its installers,
// injection of the scene's objects, NonLazy bindings, Initialize) and ties its tickables to the frame
// loop; when it is destroyed (the scene unloads) it disposes them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Zenject
{
    public class ProjectContext : MonoBehaviour
    {
        static ProjectContext _instance;

        public DiContainer Container { get; private set; }

        /// <summary>The project context, made on first use on a GameObject kept across scenes.</summary>
        public static ProjectContext Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("ProjectContext");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<ProjectContext>();
                    _instance.Container = new DiContainer { DefaultParent = go.transform };
                    SignalBusInstaller.Install(_instance.Container);
                }
                return _instance;
            }
        }
    }

    public class SceneContext : MonoBehaviour
    {
        public List<MonoInstaller> Installers = new List<MonoInstaller>();
        public List<ScriptableObjectInstaller> ScriptableObjectInstallers = new List<ScriptableObjectInstaller>();

        List<ITickable> _tickables = new List<ITickable>();
        List<ILateTickable> _lateTickables = new List<ILateTickable>();
        List<IDisposable> _disposables = new List<IDisposable>();
        List<ILateDisposable> _lateDisposables = new List<ILateDisposable>();

        public DiContainer Container { get; private set; }

        /// <summary>Set by the host for the project context's installers: they install into the project's own container.</summary>
        public bool ForProject;

        /// <summary>Builds the scene's container under the project's, runs the installers (ScriptableObject
        /// installers first), injects the scene's objects, resolves NonLazy bindings, calls Initialize on the
        /// IInitializables and hooks the tickables to EngineLoop's Update and LateUpdate.</summary>
        public void Run()
        {
            Container = ForProject ? ProjectContext.Instance.Container : new DiContainer(ProjectContext.Instance.Container);
            if (!ForProject) SignalBusInstaller.Install(Container);
            // The scene objects' ZenjectBinding components bind their components, as the scene holds them.
            if (!ForProject)
                foreach (var binding in Object.FindObjectsOfType<ZenjectBinding>(true))
                    foreach (var component in binding.Components)
                        Container.Bind(component.GetType()).FromInstance(component);
            foreach (var installer in ScriptableObjectInstallers.Where(i => i != null))
            {
                Container.Inject(installer);
                installer.InstallBindings();
            }
            foreach (var installer in Installers.Where(i => i != null))
            {
                Container.Inject(installer);
                installer.InstallBindings();
            }
            Container.FlushSignals();
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>(true))
                if (!Injector.WasInjected(behaviour) && Injector.HasInjectMembers(behaviour.GetType())) Container.Inject(behaviour);
            Container.ResolveNonLazy();

            var initializables = Container.ResolveLocal<IInitializable>();
            _tickables = Ordered(Container.ResolveLocal<ITickable>());
            _lateTickables = Container.ResolveLocal<ILateTickable>();
            _disposables = Container.ResolveLocal<IDisposable>();
            _lateDisposables = Container.ResolveLocal<ILateDisposable>();
            foreach (var initializable in initializables) initializable.Initialize();

            EngineLoop.Updated += Tick;
            EngineLoop.LateUpdated += LateTick;
        }

        /// <summary>Sorted by BindTickableExecutionOrder: by order number, then each "first" type moved before its "then" type.</summary>
        List<ITickable> Ordered(List<ITickable> tickables)
        {
            var orders = new List<KeyValuePair<Type, int>>();
            var pairs = new List<KeyValuePair<Type, Type>>();
            for (var c = Container; c != null; c = c.Parent)
            {
                orders.AddRange(c.TickOrder);
                pairs.AddRange(c.TickBefore);
            }
            var sorted = tickables.OrderBy(t => orders.Where(o => o.Key.IsInstanceOfType(t)).Select(o => o.Value).FirstOrDefault()).ToList();
            foreach (var pair in pairs)
            {
                var first = sorted.FindIndex(pair.Key.IsInstanceOfType);
                var then = sorted.FindIndex(pair.Value.IsInstanceOfType);
                if (first < 0 || then < 0 || first < then) continue;
                var moved = sorted[first];
                sorted.RemoveAt(first);
                sorted.Insert(then, moved);
            }
            return sorted;
        }

        // An exception ends the frame's ticking and is logged, as Unity does with one thrown from Update.
        void Tick()
        {
            try { foreach (var t in _tickables.ToList()) t.Tick(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        void LateTick()
        {
            try { foreach (var t in _lateTickables.ToList()) t.LateTick(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        void OnDestroy()
        {
            EngineLoop.Updated -= Tick;
            EngineLoop.LateUpdated -= LateTick;
            foreach (var d in _disposables) Guard(d.Dispose);
            foreach (var d in _lateDisposables) Guard(d.LateDispose);
            _disposables.Clear();
            _lateDisposables.Clear();
        }

        static void Guard(Action call)
        {
            try { call(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    /// <summary>A scene object's binding of its own components into the scene's container.</summary>
    public class ZenjectBinding : MonoBehaviour
    {
        public Component[] Components = new Component[0];
    }
}
