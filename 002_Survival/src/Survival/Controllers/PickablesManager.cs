/*
 * Turns a world pickable into inventory contents. Take finds the pickable by uid and resolves its
 * item from the item database. It then either runs a special dialog action or dispatches the
 * add-item signal once per unit, optionally granting experience for each unit added. Get reads
 * straight from the pickables model, and TakeWithAnalytics forwards unchanged to Take.
 */
using System;
using Acme.Extensions;
using Acme.Localization.Controllers;
using Acme.Windows;
using Acme.Windows.ProgressBar;
using Adrvertise;
using Statistics.Signals;
using Survival.Signals;
using Things.Models;
using UnityEngine;
using Session = Survival.Session;

namespace Survival.Controllers
{
    public class PickablesManager
    {
        private readonly Models.Pickables _pickables;
        private readonly AddItemGroup _addItem;
        private readonly StatisticsAdd _statisticsAdd;
        private readonly AddExperience _addExperience;
        private readonly AnalyticsRaft _analyticsRaft;
        private readonly Items _itemDb;

        private class PickableData
        {
            public string Uid;
            public int Count;
        }

        public IPickable Get(string uid)
        {
            return _pickables.Get(uid);
        }

        /// <summary>
        /// Same arguments and result as Take; no further work is done here.
        /// </summary>
        public bool TakeWithAnalytics(
            string uid,
            bool isExp,
            Action onSpaceEnough)
        {
            return Take(uid, isExp, onSpaceEnough);
        }

        /// <summary>
        /// Adds the pickable's items one at a time; on the first failure to add it shows an error
        /// and stops, so items already added stay in the inventory. True when every item went in.
        /// </summary>
        public bool Take(
            string uid,
            bool isExp,
            Action onSpaceEnough)
        {
            var pickable = Get(uid);
            // A missing or empty pickable returns false without cancelling progress or showing
            // anything.
            if (pickable == null || pickable.IsEmpty()) return false;

            var item = _itemDb.Find(pickable.Uid);
            var count = pickable.Count;
            var needDestroy = false;
            ProgressBar.Instance.CancelTake();
            // Adapter that drops the dialog's bool so the caller's parameterless callback can
            // serve as the error dialog's callback.
            void OnSpaceEnough(bool x)
            {
                onSpaceEnough.SafeInvoke();
            }

            // Special items ignore Count and report success as soon as the dialog is shown, before
            // the player answers.
            if (item.Special != SpecialType.NONE)
            {
                AddSpecial(item);
                return true;
            }

            // Example: with Count 3 and a failure on the second add, one item is added, the error
            // dialog shows, the loop stops with count 2, and Take returns false.
            while (count > 0)
            {
                var isFinishAdded = _addItem.Dispatch(item);
                if (isFinishAdded.IsFinish == false)
                {
                    Dialog.Instance.ShowError(LocalizationManager.Instance.Get("warning", "Dictionary"),
                        LocalizationManager.Instance.Get("cant_pick_up", "Dictionary"), OnSpaceEnough);
                    break;
                }

                // Grants 10 experience to the item's characteristic for each unit added.
                if (isExp)
                    _addExperience.Dispatch(item.CharacteristicId, 10f);

                count--;
            }

            if (needDestroy)
                _pickables.Remove(uid);
            return count == 0;
        }

        private void AddSpecial(Item item)
        {
            switch (item.Special)
            {
                // Nothing changes unless the player confirms; then player health gets
                // DecreaseToMax, and an info panel shows over the boat for 3 seconds.
                case SpecialType.HOME:
                    Dialog.Instance.ShowYesNo(LocalizationManager.Instance.Get("repair", "Dictionary"), 
                        LocalizationManager.Instance.Get("repair_full_home", "Dictionary"),
                        () =>
                        {
                            Session.Player.Health.DecreaseToMax();
                            InfoPanel.Instance.ShowInfo(LocalizationManager.Instance.Get("repair", "Dictionary"),
                                Session.Boat.gameObject.transform, 3f);
                        });
                    break;
                case SpecialType.RAFT_SKIN:
                    // On OK, passes item.CurrentSkin and 0 to the session's SimpleStorage.Save.
                    Dialog.Instance.ShowInfo(LocalizationManager.Instance.Get("color", "Dictionary"), LocalizationManager.Instance.Get("paint_object", "Dictionary"),
                        ok: () => Session.SimpleStorage.Save(item.CurrentSkin, 0));
                    break;
                default:
                    // Any other special type throws; NONE never reaches here because Take filters
                    // it out first.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
