/*
 * The key for a GameObject is its name with every "(Clone)" removed, so instantiated copies share
 * the prefab's description key.
 */
using Acme.Localization.Controllers;
using Survival.Scales.DataBase;
using UnityEngine;

namespace InteractableDescription.NewDescriptions.Handlers
{
    public class ItemHandler: AbstractItemHandler
    {
        protected override string Get(GameObject go)
        {
            return go.name.Replace("(Clone)", "");
        }
    }
}
