using Acme.Localization.Controllers;
using Survival.Scales.DataBase;
using UnityEngine;

namespace InteractableDescription.NewDescriptions.Handlers
{
    /// <summary>
    /// Class for finding Gears on map
    /// </summary>
    public class ItemHandler2 : AbstractItemHandler
    {
        /// <summary>
        /// Throws if the object lacks an IdProvider. The key is the value that IdProvider returns
        /// for 2.
        /// </summary>
        protected override string Get(GameObject go)
        {
            return go.GetComponent<Models.IdProvider>().Get(2);
        }
    }
}
