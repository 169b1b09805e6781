using System.Collections.Generic;
using InteractableDescription.Views;
using UnityEngine;

namespace InteractableInterface.Controllers
{
    /// <summary>
    /// Hands out item descriptions from a pool: one given back is hidden and given out again.
    /// </summary>
    public class ItemObjectFinder
    {
        private const string PREFAB = "Prefabs/UI/ItemObjectFindDescription";

        private readonly Stack<ItemObjectFindDescription> _free = new Stack<ItemObjectFindDescription>();

        public ItemObjectFindDescription GetDescription()
        {
            var description = _free.Count > 0 ? _free.Pop() : Object.Instantiate(Resources.Load<ItemObjectFindDescription>(PREFAB));
            description.gameObject.SetActive(true);
            return description;
        }

        public void ReturnDescription(ItemObjectFindDescription description)
        {
            description.gameObject.SetActive(false);
            _free.Push(description);
        }
    }
}
