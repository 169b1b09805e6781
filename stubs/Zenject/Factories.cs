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

    public class PlaceholderFactory<TValue> : FactoryBase
    {
        public virtual TValue Create() { return (TValue)Make(typeof(TValue)); }
    }

    public class PlaceholderFactory<TParam1, TValue> : FactoryBase
    {
    }

    public class MonoMemoryPool<TValue> : FactoryBase where TValue : Component
    {
    }

    /// <summary>A pool of components: it keeps despawned items, switched off, and hands them out again
    /// (switched on) before making new ones.</summary>
    public class MonoMemoryPool<TParam1, TValue> : FactoryBase where TValue : Component
    {
        readonly Stack<TValue> _inactive = new Stack<TValue>();

        public TValue Spawn(TParam1 param1)
        {
            var item = _inactive.Count > 0 ? _inactive.Pop() : Created();
            Reinitialize(param1, item);
            item.gameObject.SetActive(true);
            return item;
        }

        TValue Created()
        {
            var item = (TValue)Make(typeof(TValue));
            item.gameObject.SetActive(false);
            return item;
        }

        public void Despawn(TValue item)
        {
            item.gameObject.SetActive(false);
            _inactive.Push(item);
        }

        protected virtual void Reinitialize(TParam1 param1, TValue item) { }
    }
}
