using System;
using Survival.Components;
using UnityEngine;
using Zenject;

namespace Survival.Controllers
{
    /// <summary>
    /// Keeps pools of objects to reuse.
    /// </summary>
    public class PoolManager
    {
        /// <summary>
        /// A pickable of the item on the scene, from its model root of that index (Resources
        /// Pickables/uid); destroyed is run when it goes.
        /// </summary>
        public GameObject Get(IPickable item, int index, string name, DiContainer di, Action destroyed = null)
        {
            var instance = GameObjectProxyHelper.Instantiate(Resources.Load<GameObject>($"Pickables/{item.Uid}"), di);
            instance.name = name;
            var pickable = instance.GetComponent<PickableComponent>() ?? instance.AddComponent<PickableComponent>();
            pickable.ResourceLink = item.Uid;
            pickable.DestroyEvent += destroyed;
            return instance;
        }
    }
}
