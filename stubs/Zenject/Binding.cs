// Stand-in for Zenject (dependency injection): a binding (the contract types it answers, its id, where
// its instance comes from, scope, condition, NonLazy) and the fluent binder the installers chain on it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Zenject
{
    internal enum Scope { Transient, Cached, Single }

    internal class Binding
    {
        internal readonly DiContainer Container;
        internal readonly List<Type> Contracts;
        internal object Id;
        internal Type Concrete;
        /// <summary>Makes the instance; null means a new object of the concrete type (FromNew).</summary>
        internal Func<InjectContext, object[], object> Provider;
        internal Scope Scope;
        internal object[] Arguments = new object[0];
        internal Func<InjectContext, bool> Condition;
        internal bool NonLazy;
        internal string Group;
        internal Binding Item;            // the recipe a bound factory or pool makes its items from
        bool _made;
        object _instance;

        internal Binding(DiContainer container, IEnumerable<Type> contracts, Type concrete)
        {
            Container = container;
            Contracts = contracts.ToList();
            Concrete = concrete;
        }

        internal bool Matches(object id, InjectContext context)
        {
            return Equals(Id, id) && (Condition == null || Condition(context));
        }

        internal bool SharedByType { get { return Scope == Scope.Single && Provider == null; } }

        internal object Get(InjectContext context, object[] extra)
        {
            if (Scope == Scope.Transient) return Make(context, extra, null);
            if (SharedByType) return Container.Single(Concrete, () => Make(context, extra, o => Container.Singles[Concrete] = o));
            if (!_made) _instance = Make(context, extra, o => { _instance = o; _made = true; });
            _made = true;
            return _instance;
        }

        object Make(InjectContext context, object[] extra, Action<object> made)
        {
            var args = extra == null || extra.Length == 0 ? Arguments : Arguments.Concat(extra).ToArray();
            if (Item != null)
            {
                var then = made;
                made = o => { if (o is FactoryBase maker) maker.Recipe = Item; then?.Invoke(o); };
            }
            if (Provider == null) return Container.Create(Concrete, args, made, Group);
            var instance = Provider(context, args);
            made?.Invoke(instance);
            return instance;
        }
    }

    /// <summary>The fluent binder returned by Bind and its kin: To, From..., As..., WithArguments, When..., NonLazy.</summary>
    public class Binder
    {
        internal readonly Binding Binding;
        internal Binder(Binding binding) { Binding = binding; }

        DiContainer Container { get { return Binding.Container; } }
        Binder Provide(Func<InjectContext, object[], object> provider) { Binding.Provider = provider; return this; }

        public Binder WithId(object id) { Binding.Id = id; return this; }
        public Binder To<TConcrete>() { Binding.Concrete = typeof(TConcrete); return this; }

        public Binder FromNew() { Binding.Provider = null; return this; }
        public Binder FromInstance(object instance) { return Provide((c, a) => instance); }
        public Binder FromMethod(Func<InjectContext, object> method) { return Provide((c, a) => method(c)); }

        /// <summary>A component or GameObject type: a copy of the Resources prefab, injected from the given
        /// container; any other asset type: the loaded asset itself.</summary>
        public Binder FromResource(string path) { return FromResource(path, null); }
        public Binder FromResource(string path, DiContainer container)
        {
            return Provide((c, a) => FromAsset(Load(path), container, a, false));
        }
        /// <summary>As FromResource; the loaded prefab is kept (Resources keeps what it loaded).</summary>
        public Binder FromResourceCache(string path) { return FromResource(path, null); }
        public Binder FromResourceCache(string path, DiContainer container) { return FromResource(path, container); }

        public Binder FromComponentInNewPrefab(Object prefab) { return Provide((c, a) => FromAsset(prefab, null, a, false)); }
        public Binder FromNewComponentOnNewGameObject() { return Provide((c, a) => Container.NewComponent(Binding.Concrete, a, Binding.Group)); }
        public Binder FromNewComponentOn(GameObject gameObject)
        {
            return Provide((c, a) => Container.InstantiateComponent(Binding.Concrete, gameObject, a));
        }
        public Binder FromComponentInHierarchy()
        {
            return Provide((c, a) => Object.FindObjectsOfType(Binding.Concrete, true).FirstOrDefault()
                ?? throw new ZenjectException("No component of type '" + Binding.Concrete + "' found in the scene (FromComponentInHierarchy)"));
        }
        /// <summary>A copy of the ScriptableObject at the Resources path, injected.</summary>
        public Binder FromScriptableObjectResource(string path)
        {
            return Provide((c, a) =>
            {
                var copy = Object.Instantiate(Load(path));
                Container.Inject(copy, a);
                return copy;
            });
        }
        /// <summary>A new object of that type (the types the project passes are not factories).</summary>
        public Binder FromFactory<TFactory>() { Binding.Concrete = typeof(TFactory); return FromNew(); }
        public Binder UnderTransformGroup(string group) { Binding.Group = group; return this; }

        public Binder AsSingle() { Binding.Scope = Scope.Single; return this; }
        public Binder AsCached() { Binding.Scope = Scope.Cached; return this; }
        public Binder AsTransient() { Binding.Scope = Scope.Transient; return this; }

        public Binder WithArguments(params object[] args) { Binding.Arguments = args; return this; }

        public Binder WhenInjectedInto<T>()
        {
            Binding.Condition = c => c.ObjectType != null && typeof(T).IsAssignableFrom(c.ObjectType);
            return this;
        }

        /// <summary>Sub-containers see their parents' bindings, so a copy changes nothing here.</summary>
        public Binder CopyIntoAllSubContainers() { return this; }
        public Binder CopyIntoDirectSubContainers() { return this; }
        public Binder CopyInto(params Type[] types) { return this; }

        public Binder NonLazy() { Binding.NonLazy = true; return this; }

        Object Load(string path)
        {
            var type = Binding.Concrete;
            var asTree = type == typeof(GameObject) || type.IsInterface || typeof(Component).IsAssignableFrom(type) && type.IsAbstract;
            var asset = Resources.Load(path, asTree ? typeof(GameObject) : type);
            if (asset == null) throw new ZenjectException("Resource '" + path + "' of type '" + type + "' not found");
            return asset;
        }

        object FromAsset(Object asset, DiContainer container, object[] args, bool newComponent)
        {
            var type = Binding.Concrete;
            if (asset == null) throw new ZenjectException("Prefab for '" + type + "' is null");
            if (!(asset is GameObject || asset is Component) || !(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type.IsInterface))
                return asset;
            return (container ?? Container).PrefabComponent(asset, type, Binding.Group, args, newComponent);
        }
    }
}
