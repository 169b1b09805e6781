/*
 * Fills up to five fixed condition slots from a quest's condition list. Each condition type has
 * its own slot: Equipment 0, Craft 1, Build 2, Backpack 3, Bullet 4. The slot gets the item's
 * preview icon name and the condition text. Other types leave every slot untouched.
 */
using System;
using System.Collections.Generic;
using Survival.Windows.Panels;
using UnityEngine;

namespace Prefabs.Ui.UI_New.Quests
{
    public class UIConditionsSubPanel : MonoBehaviour
    {
        [SerializeField] private UIQuestCondition[] _conditions;

        /// <summary>
        /// If two conditions share a type, the later one overwrites the same slot. Slots whose type
        /// is absent from the list keep whatever they showed before. A Backpack or Bullet condition
        /// needs the array to hold at least five entries.
        /// </summary>
        public void Set(List<QuestsNewManager.Condition> conditions)
        {
            foreach (var condition in conditions)
            {
                switch (condition.Type)
                {
                    case Survival.Controllers.ItemOperations.Equipment:
                        _conditions[0].Set(condition.Item.CachedItem.PreviewIcon, condition.Text);
                        break;
                    case Survival.Controllers.ItemOperations.Craft:
                        _conditions[1].Set(condition.Item.CachedItem.PreviewIcon, condition.Text);
                        break;
                    case Survival.Controllers.ItemOperations.Build:
                        _conditions[2].Set(condition.Item.CachedItem.PreviewIcon, condition.Text);
                        break;
                    // Tool and the four cases after it match a type but write nothing, so they
                    // have the same effect as the default skip.
                    case Survival.Controllers.ItemOperations.Tool:
                        break;
                    case Survival.Controllers.ItemOperations.Backpack:
                        _conditions[3].Set(condition.Item.CachedItem.PreviewIcon, condition.Text);
                        break;
                    case Survival.Controllers.ItemOperations.Bullet:
                        _conditions[4].Set(condition.Item.CachedItem.PreviewIcon, condition.Text);
                        break;
                    case Survival.Controllers.ItemOperations.Tail:
                        break;
                    case Survival.Controllers.ItemOperations.OwtherAttack:
                        break;
                    case Survival.Controllers.ItemOperations.PetMarkFeature:
                        break;
                    case Survival.Controllers.ItemOperations.PetFeature:
                        break;
                    default:
                        continue;
                }
            }
        }
    }
}
