// Stand-in for Zenject (dependency injection): the container. Installers bind contract types to where
// their instances come from; Resolve finds the binding here or in a parent container, makes or reuses
// the instance and fills its [Inject] members. It also makes objects and prefab copies with injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Zenject
{
    public partial class DiContainer
    {
        readonly DiContainer _parent;
        readonly List<Binding> _bindings = new List<Binding>();
        readonly Dictionary<Type, List<Binding>> _byContract = new Dictionary<Type, List<Binding>>();
        internal readonly Dictionary<Type, object> Singles = new Dictionary<Type, object>();
        internal readonly List<KeyValuePair<Type, int>> TickOrder = new List<KeyValuePair<Type, int>>();
        internal readonly List<KeyValuePair<Type, Type>> TickBefore = new List<KeyValuePair<Type, Type>>();
        static readonly HashSet<Type> Constructing = new HashSet<Type>();
        static readonly HashSet<Type> Creating = new HashSet<Type>();
        static int _depth;

        /// <summary>Where the objects it makes go when no parent is given (the project context's, so they are kept across
        /// scenes, as Zenject's ProjectContext sets it); null: the scene's root.</summary>
        public Transform DefaultParent { get; set; }

        public DiContainer() : this(null) { }
        public DiContainer(DiContainer parent)
        {
            _parent = parent;
            BindInstance(this);
        }

        // ---- binding ----

        public Binder Bind<TContract>() { return Bind(typeof(TContract)); }
        public Binder Bind(params Type[] contracts) { return Add(contracts, contracts[0]); }
        public Binder BindInterfacesTo<T>() { return Add(typeof(T).GetInterfaces(), typeof(T)); }
        public Binder BindInterfacesAndSelfTo<T>() { return Add(typeof(T).GetInterfaces().Append(typeof(T)), typeof(T)); }
        /// <summary>Binds the type's interfaces only, as BindInterfacesTo.</summary>
        public Binder BindInterface<T>() { return BindInterfacesTo<T>(); }
        public Binder BindInstance<TContract>(TContract instance) { return Bind<TContract>().FromInstance(instance); }
        public Binder BindValue<TContract>(TContract value) { return BindInstance(value); }

        /// <summary>Binds TFactory (one per container); the returned binder says how it makes each item.</summary>
        public Binder BindFactory<TContract, TFactory>() { return BindMaker(typeof(TFactory), typeof(TContract)); }
        /// <summary>
        /// TParam1 plays no part in this stub, so this binds exactly as the two-type overload does;
        /// in Zenject it is the type of the argument that the factory's Create passes on to each
        /// item it makes.
        /// </summary>
        public Binder BindFactory<TParam1, TContract, TFactory>() { return BindMaker(typeof(TFactory), typeof(TContract)); }
        public Binder BindMemoryPool<TItem, TPool>() { return BindMaker(typeof(TPool), typeof(TItem)); }

        /// <summary>Tickables of type T tick in ascending order (default 0).</summary>
        public void BindTickableExecutionOrder<T>(int order) { TickOrder.Add(new KeyValuePair<Type, int>(typeof(T), order)); }
        /// <summary>Tickables of type TFirst tick before those of type TThen.</summary>
        public void BindTickableExecutionOrder<TFirst, TThen>() { TickBefore.Add(new KeyValuePair<Type, Type>(typeof(TFirst), typeof(TThen))); }

        Binder Add(IEnumerable<Type> contracts, Type concrete)
        {
            var binding = new Binding(this, contracts, concrete);
            _bindings.Add(binding);
            foreach (var contract in binding.Contracts)
            {
                if (!_byContract.TryGetValue(contract, out var list)) _byContract[contract] = list = new List<Binding>();
                list.Add(binding);
            }
            return new Binder(binding);
        }

        Binder BindMaker(Type maker, Type item)
        {
            var recipe = new Binding(this, new Type[0], item);
            Add(new[] { maker }, maker).AsCached().Binding.Item = recipe;
            return new Binder(recipe);
        }

        internal DiContainer Parent { get { return _parent; } }
        internal bool HasLocalBinding(Type contract) { return _byContract.ContainsKey(contract); }

        // ---- resolving ----

        public T Resolve<T>() { return (T)Resolve(new InjectContext { Container = this, MemberType = typeof(T) }); }

        internal object Resolve(InjectContext context)
        {
            var type = context.MemberType;
            try
            {
                // Resolving counts as circular here only once resolves nest more than 200 deep,
                // with the count kept across all containers, unlike Zenject, which keeps track of
                // each lookup in progress and reports the one that repeats.
                if (++_depth > 200) throw new ZenjectException("Circular dependency found while resolving '" + type + "'" + For(context));
                var found = Find(type, context);
                if (found.Count == 1 || found.Count > 1 && found.All(b => b.SharedByType && b.Concrete == found[0].Concrete))
                    return found[0].Get(context, null);
                if (found.Count > 1)
                    throw new ZenjectException("Found multiple matches when only one was expected for type '" + type + "'" + For(context));
                if (IsList(type, out var item)) return ResolveAll(item, context);
                if (context.Optional) return type.IsValueType ? Activator.CreateInstance(type) : null;
                throw new ZenjectException("Unable to resolve '" + type + "'" + (context.Identifier != null ? " with ID '" + context.Identifier + "'" : "") + For(context));
            }
            finally { _depth--; }
        }

        /// <summary>For a lost constructor's field: the bound instance, else a new one, else null.</summary>
        internal object ResolveOrCreate(InjectContext context)
        {
            var type = context.MemberType;
            var found = Find(type, context);
            if (found.Count == 1 || found.Count > 1 && found.All(b => b.SharedByType && b.Concrete == found[0].Concrete))
                return found[0].Get(context, null);
            if (found.Count > 1) return null;
            if (IsList(type, out var item)) return ResolveAll(item, context);
            if (!type.IsClass || type.IsAbstract || type == typeof(string) || type.IsArray || type.ContainsGenericParameters
                || typeof(Delegate).IsAssignableFrom(type) || typeof(Object).IsAssignableFrom(type) || Constructing.Contains(type)
                || !Creating.Add(type))
                return null;
            try { return Create(type, new object[0], null, null); }
            catch (ZenjectException) { return null; }
            finally { Creating.Remove(type); }
        }

        List<Binding> Find(Type type, InjectContext context)
        {
            for (var c = this; c != null; c = c._parent)
                if (c._byContract.TryGetValue(type, out var list))
                {
                    var found = list.Where(b => b.Matches(context.Identifier, context)).ToList();
                    // As Zenject, a binding with a condition overrides the default one for what it matches.
                    if (found.Count > 1 && found.Count(b => b.Condition != null) == 1) return found.Where(b => b.Condition != null).ToList();
                    if (found.Count > 0) return found;
                }
            return new List<Binding>();
        }

        /// <summary>Every instance bound to the type here and in the parents (a List injection).</summary>
        object ResolveAll(Type type, InjectContext context)
        {
            var list = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
            var chain = new List<DiContainer>();
            for (var c = this; c != null; c = c._parent) chain.Insert(0, c);
            foreach (var c in chain)
                if (c._byContract.TryGetValue(type, out var bindings))
                    foreach (var b in bindings.Where(b => b.Matches(context.Identifier, context)).ToList())
                        list.Add(b.Get(context, null));
            return list;
        }

        /// <summary>The instances bound here (not in parents) to T, each once: what the context initializes and ticks.</summary>
        internal List<T> ResolveLocal<T>()
        {
            var context = new InjectContext { Container = this, MemberType = typeof(T) };
            var all = new List<T>();
            if (_byContract.TryGetValue(typeof(T), out var bindings))
                foreach (var b in bindings.Where(b => b.Matches(null, context)).ToList())
                    if (b.Get(context, null) is T item && !all.Any(x => ReferenceEquals(x, item))) all.Add(item);
            return all;
        }

        internal void ResolveNonLazy()
        {
            foreach (var b in _bindings.Where(b => b.NonLazy).ToList())
                b.Get(new InjectContext { Container = this, MemberType = b.Contracts.FirstOrDefault() ?? b.Concrete }, null);
        }

        internal object Single(Type type, Func<object> make)
        {
            return Singles.TryGetValue(type, out var instance) ? instance : make();
        }

        static bool IsList(Type type, out Type item)
        {
            var list = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            item = list ? type.GetGenericArguments()[0] : null;
            return list;
        }

        static string For(InjectContext context)
        {
            return context.ObjectType == null ? "" : " while injecting into '" + context.ObjectType + (context.MemberName != null ? "." + context.MemberName : "") + "'";
        }

        // ---- making objects ----

        public T Instantiate<T>() { return (T)Create(typeof(T), new object[0], null, null); }
        public T Instantiate<T>(IEnumerable<object> extraArgs) { return (T)Create(typeof(T), extraArgs.ToArray(), null, null); }
        /// <summary>A copy of the prefab under the parent, returning its T component.</summary>
        public T Instantiate<T>(Object prefab, Transform parent) { return InstantiatePrefabForComponent<T>(prefab, parent); }

        public void Inject(object injectable) { Inject(injectable, new object[0]); }
        internal void Inject(object injectable, object[] args) { Injector.Inject(this, injectable, args.ToList()); }

        public GameObject InstantiatePrefab(Object prefab, Transform parent)
        {
            var copy = CopyInactive(prefab, parent, out var active);
            return Activate(copy, null, null, active);
        }
        public T InstantiatePrefabForComponent<T>(Object prefab) { return InstantiatePrefabForComponent<T>(prefab, null); }
        public T InstantiatePrefabForComponent<T>(Object prefab, Transform parent)
        {
            return (T)(object)PrefabComponent(prefab, typeof(T), parent, new object[0], false);
        }
        public T InstantiatePrefabResourceForComponent<T>(string resourcePath, Transform parent)
        {
            var type = typeof(T).IsAbstract || typeof(T).IsInterface ? typeof(GameObject) : typeof(T);
            var prefab = Resources.Load(resourcePath, type) ?? throw new ZenjectException("Resource '" + resourcePath + "' not found");
            return InstantiatePrefabForComponent<T>(prefab, parent);
        }
        public T InstantiateComponent<T>(GameObject gameObject) where T : Component
        {
            return (T)InstantiateComponent(typeof(T), gameObject, new object[0]);
        }
        /// <summary>Destroys the object (at the end of the frame in Unity).</summary>
        public void QueueForDeletion(Object obj) { Object.Destroy(obj); }

        internal Component InstantiateComponent(Type type, GameObject gameObject, object[] args)
        {
            var component = gameObject.AddComponent(type);
            Inject(component, args);
            return component;
        }

        /// <summary>A new object of the type: a component on a new GameObject, a ScriptableObject, or a class
        /// through its constructor; then its members are injected.</summary>
        internal object Create(Type type, object[] args, Action<object> made, string group)
        {
            if (typeof(Component).IsAssignableFrom(type))
            {
                var component = NewComponent(type, args, group);
                made?.Invoke(component);
                return component;
            }
            if (type.IsAbstract || type.IsInterface)
                throw new ZenjectException("Unable to resolve '" + type + "': it is abstract and has no binding to a concrete type");
            var rest = args.ToList();
            object instance;
            if (typeof(ScriptableObject).IsAssignableFrom(type)) instance = ScriptableObject.CreateInstance(type);
            else
            {
                if (!Constructing.Add(type)) throw new ZenjectException("Circular dependency found in the constructor of '" + type + "'");
                try
                {
                    var constructor = Injector.Constructor(type);
                    var values = constructor == null ? new object[0] : Injector.Parameters(this, constructor, type, null, rest);
                    instance = constructor == null ? Activator.CreateInstance(type) : constructor.Invoke(values);
                }
                catch (TargetInvocationException e) { throw new ZenjectException("Error in the constructor of '" + type + "'", e.InnerException); }
                finally { Constructing.Remove(type); }
            }
            made?.Invoke(instance);
            Injector.Inject(this, instance, rest);
            return instance;
        }

        internal Component NewComponent(Type type, object[] args, string group)
        {
            var go = new GameObject(type.Name);
            go.SetActive(false);
            go.transform.SetParent(Group(group) ?? DefaultParent, false);
            var component = go.AddComponent(type);
            Inject(component, args);
            go.SetActive(true);
            return component;
        }

        /// <summary>A copy of the prefab (made inactive, injected, then switched on so Awake comes after
        /// injection) and its component of the type, added if the prefab lacks one; a GameObject type gives the copy.</summary>
        internal object PrefabComponent(Object prefab, Type type, string group, object[] args, bool newComponent)
        {
            return PrefabComponent(prefab, type, Group(group), args, newComponent);
        }

        object PrefabComponent(Object prefab, Type type, Transform parent, object[] args, bool newComponent)
        {
            var copy = CopyInactive(prefab, parent, out var active);
            if (type == typeof(GameObject)) return Activate(copy, null, args, active);
            var component = newComponent ? null : copy.GetComponentInChildren(type, true);
            if (component == null)
            {
                if (type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type))
                    throw new ZenjectException("Could not find component '" + type + "' on prefab '" + prefab.name + "'");
                component = copy.AddComponent(type);
            }
            Activate(copy, component, args, active);
            return component;
        }

        GameObject CopyInactive(Object prefab, Transform parent, out bool active)
        {
            var source = prefab as GameObject ?? (prefab as Component)?.gameObject;
            if (source == null) throw new ZenjectException("Prefab to instantiate is null or not a GameObject: '" + prefab + "'");
            active = source.activeSelf;
            if (source.IsAsset) source.SetActiveQuietly(false); else source.SetActive(false);
            try { return Object.Instantiate(source, parent ?? DefaultParent, false); }
            finally { if (source.IsAsset) source.SetActiveQuietly(active); else source.SetActive(active); }
        }

        GameObject Activate(GameObject copy, Component main, object[] args, bool active)
        {
            foreach (var behaviour in copy.GetComponentsInChildren<MonoBehaviour>(true))
                Inject(behaviour, behaviour == main ? args : new object[0]);
            if (active) copy.SetActive(true);
            return copy;
        }

        static Transform Group(string name)
        {
            if (name == null) return null;
            var group = EngineLoop.SceneObjects().FirstOrDefault(g => g.transform.parent == null && g.name == name) ?? new GameObject(name);
            return group.transform;
        }
    }
}
