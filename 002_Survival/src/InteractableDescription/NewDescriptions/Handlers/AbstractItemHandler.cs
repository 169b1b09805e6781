/*
 * Base click handler for item descriptions. A subclass maps a GameObject to a localization key in
 * Get, Check claims the object when that key exists, and Act builds and opens the description
 * window. The same key drives both the translated description text and the effects list looked up
 * for the target "man", where each effect becomes an icon plus a translated label.
 */
using Acme.Localization.Controllers;
using System.Linq;
using Survival.Scales.DataBase;
using UnityEngine;

namespace InteractableDescription.NewDescriptions.Handlers
{
    /// <summary>
    /// Сlass for handling items according to this data
    /// </summary>
    public abstract class AbstractItemHandler : IDescriptionHandler
    {
        /// <summary>
        /// The handler claims an object whose key has a description.
        /// </summary>
        public bool Check(GameObject go)
        {
            return _localization.Has(Get(go));
        }

        protected abstract string Get(GameObject go);

        public void Act(GameObject go, ClickType clickType)
        {
            if (clickType == ClickType.Start)
            {
                Act(go);
            }
            else
            {
                // Any click type other than Start fades the window out over one second, and the
                // window closes when that fade completes.
                _itemDescriptionWindowManager.StartCloseTimer();
            }
        }

        private void Act(GameObject go)
        {
            ItemDescriptionValue value = new ItemDescriptionValue(
                go.transform.position,
                null,
                _localization.Translate(LocalizationTables.ItemDescription, Get(go)),
                _effectData.GetEffectsFor(Get(go), "man").Select(x => new WindowView(x.Icon, _localization.Translate(LocalizationTables.UI, x.Localization))).ToList());
            _itemDescriptionWindowManager.Open(value);
        }

        protected readonly LocalizationManager _localization;
        private readonly EffectsData _effectData;
        protected readonly ItemDescriptionWindowManager _itemDescriptionWindowManager;
    }
}
