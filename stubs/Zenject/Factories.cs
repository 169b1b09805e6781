// Stand-in for Zenject (dependency injection): factories and memory pools. A factory or pool bound with
// BindFactory/BindMemoryPool makes its items as that binding says (FromResource, FromFactory...);
// bound any other way, it makes them as new objects of the item type through the container.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zenject
{
    public abstract class FactoryBase
    {
        [Inject] DiContainer _container;
        internal Binding Recipe;

        internal object Make(Type item, params object[] args)
        {
            if (Recipe != null) return Recipe.Get(new InjectContext { Container = _container, MemberType = item }, args);
            return _container.Create(item, args, null, null);
        }
    }

    public class PlaceholderFactory<TValue> : FactoryBase, IFactory<TValue>
    {
        public virtual TValue Create() { return (TValue)Make(typeof(TValue)); }
    }

    public class PlaceholderFactory<TParam1, TValue> : FactoryBase, IFactory<TParam1, TValue>
    {
        public virtual TValue Create(TParam1 param1) { return (TValue)Make(typeof(TValue), param1); }
    }

    public class PlaceholderFactory<TParam1, TParam2, TValue> : FactoryBase, IFactory<TParam1, TParam2, TValue>
    {
        public virtual TValue Create(TParam1 param1, TParam2 param2) { return (TValue)Make(typeof(TValue), param1, param2); }
    }

    /// <summary>Keeps despawned items and hands them out again before making new ones.</summary>
    public abstract class MemoryPoolBase<TValue> : FactoryBase
    {
        readonly Stack<TValue> _inactive = new Stack<TValue>();

        public int NumActive { get; private set; }
        public int NumInactive { get { return _inactive.Count; } }
        public int NumTotal { get { return NumActive + NumInactive; } }

        protected TValue Take()
        {
            var item = _inactive.Count > 0 ? _inactive.Pop() : Created();
            NumActive++;
            return item;
        }

        TValue Created()
        {
            var item = (TValue)Make(typeof(TValue));
            OnCreated(item);
            return item;
        }

        public void Despawn(TValue item)
        {
            NumActive--;
            OnDespawned(item);
            _inactive.Push(item);
        }

        protected virtual void OnCreated(TValue item) { }
        protected virtual void OnSpawned(TValue item) { }
        protected virtual void OnDespawned(TValue item) { }
    }

    public class MemoryPool<TValue> : MemoryPoolBase<TValue>
    {
        public TValue Spawn()
        {
            var item = Take();
            Reinitialize(item);
            OnSpawned(item);
            return item;
        }
        protected virtual void Reinitialize(TValue item) { }
    }

    public class MemoryPool<TParam1, TValue> : MemoryPoolBase<TValue>
    {
        public TValue Spawn(TParam1 param1)
        {
            var item = Take();
            Reinitialize(param1, item);
            OnSpawned(item);
            return item;
        }
        protected virtual void Reinitialize(TParam1 param1, TValue item) { }
    }

    /// <summary>A pool of components: items are switched off while in the pool and on while spawned.</summary>
    public class MonoMemoryPool<TValue> : MemoryPool<TValue> where TValue : Component
    {
        protected override void OnCreated(TValue item) { item.gameObject.SetActive(false); }
        protected override void OnSpawned(TValue item) { item.gameObject.SetActive(true); }
        protected override void OnDespawned(TValue item) { item.gameObject.SetActive(false); }
    }

    public class MonoMemoryPool<TParam1, TValue> : MemoryPool<TParam1, TValue> where TValue : Component
    {
        protected override void OnCreated(TValue item) { item.gameObject.SetActive(false); }
        protected override void OnSpawned(TValue item) { item.gameObject.SetActive(true); }
        protected override void OnDespawned(TValue item) { item.gameObject.SetActive(false); }
    }
}
