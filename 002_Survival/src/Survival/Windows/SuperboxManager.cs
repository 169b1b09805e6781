/*
 * Fills the superbox window's key hook: OnLockpick, which the base window hands to its container's
 * TakeFirst when the open button is pressed, dispatches the RemoveItem signal with KeyItem's UID
 * and this window as sender.
 */
using AdvancedShop.Offers.Things.TryRemove;
using Survival.Controllers;
using Survival.Signals;
using UnityEngine;
using UnityEngine.UI;
using Survival.Views;
using Acme.Gui.Controllers;

namespace Survival.Windows{
    /// <summary>
    /// Окно для открытия суперящика.
    /// </summary>
    public class SuperboxManager : SuperboxManagerBase {

        private readonly TryRemoveItems _tryRemoveItems;
        private readonly Survival.Signals.RemoveItem _removeItem;
        
        protected override void OnLockpick() {
            _removeItem.Dispatch(KeyItem.UID, this);
        }

        protected override void OnOpenLockpick() {
            base.OnOpenLockpick();
        }
    }
}
