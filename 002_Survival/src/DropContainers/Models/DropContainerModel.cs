using System;
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace;
using Survival;
using Survival.Views;
using DefaultNamespace;

namespace DropContainers.Models
{
    [Serializable]
    public class DropContainerModel
    {
        public string Uid;
        public bool IsAnimation;
        public Container Content;
        public string Icon;
        public TypeDropContainers TypeDropContainer;
        public string Name;
        /// <summary>
        /// A container that only does an action (nothing to take), which is not laid out as a drop.
        /// </summary>
        public bool IsOnlyAction;

        /// <summary>
        /// Serializable so the nested drop table can be stored and edited with the model; it shares
        /// its name with the outer Container class in this namespace.
        /// </summary>
        [Serializable]
        public class Container
        {
            /// <summary>
            /// Marked with KeyValue, so each DropByType entry is read as a key and value pair.
            /// </summary>
            [KeyValue]
            public List<DropByType> DropByTypes;

            /// <summary>
            /// Rolls the drop list for the given player level; callers pass the current level each
            /// time.
            /// </summary>
            public List<Survival.Models.ItemEntry> GetEntries(int playerLevel)
            {
                var result = new List<Survival.Models.ItemEntry>();
                foreach (var drop in DropByTypes)
                    result.AddRange(SetEntries(drop.Items, GetAttempts(drop.Type), playerLevel));
                return result;
            }

            /// <summary>
            /// Attempts are chosen per DropType, so each type rolls on its own.
            /// </summary>
            private int GetAttempts(DropType type)
            {
                var drop = DropByTypes.Find(x => x.Type == type);
                return drop == null ? 0 : UnityEngine.Random.Range(drop.MinCommon, drop.MaxCommon + 1);
            }

            /// <summary>
            /// Each attempt draws one of the items the player's level allows; a thing worn or held
            /// (a tool, weapon, piece of clothing or backpack) drops once at most.
            /// </summary>
            private List<Survival.Models.ItemEntry> SetEntries(
                List<Survival.Models.ItemEntry> enterItems, int attempts, int playerLevel)
            {
                var result = new List<Survival.Models.ItemEntry>();
                var items = GetItemsAfterSkillImplement(enterItems.FindAll(x => x.MinPlayerLevel <= playerLevel));
                for (var i = 0; i < attempts && items.Count > 0; i++)
                {
                    var index = GetItemIndexForAdd(items, items.Sum(x => x.Chance));
                    result.Add(items[index]);
                    if (IsSingletonKind(items[index].Kind))
                        items.RemoveAt(index);
                }
                return result;
            }

            private bool IsSingletonKind(Things.Enums.ThingClass kind)
            {
                switch (kind)
                {
                    case Things.Enums.ThingClass.Tools:
                    case Things.Enums.ThingClass.Weapon:
                    case Things.Enums.ThingClass.LongrangedWeapon:
                    case Things.Enums.ThingClass.Hat:
                    case Things.Enums.ThingClass.Cape:
                    case Things.Enums.ThingClass.Pants:
                    case Things.Enums.ThingClass.Boots:
                    case Things.Enums.ThingClass.Backpack:
                        return true;
                    default:
                        return false;
                }
            }

            /// <summary>
            /// Picks an index by weighing chances against sumChance, which should be the total of
            /// the chances in the list.
            /// </summary>
            private int GetItemIndexForAdd(List<Survival.Models.ItemEntry> items, float sumChance)
            {
                var roll = UnityEngine.Random.Range(0f, sumChance);
                for (var i = 0; i < items.Count; i++)
                {
                    if (roll < items[i].Chance)
                        return i;
                    roll -= items[i].Chance;
                }
                return items.Count - 1;
            }

            /// <summary>
            /// Skill effects are applied to the item list before the roll, so chances change with
            /// the player's skills.
            /// </summary>
            private List<Survival.Models.ItemEntry> GetItemsAfterSkillImplement(
                List<Survival.Models.ItemEntry> items)
            {
                var total = items.Sum(x => x.Chance);
                return items.Select(x => new Survival.Models.ItemEntry
                {
                    Name = x.Name, Chance = GetNewChance(x, x.Chance, total), Min = x.Min, Max = x.Max,
                    IsSpecial = x.IsSpecial, Kind = x.Kind, Group = x.Group, MinPlayerLevel = x.MinPlayerLevel,
                    MinDurability = x.MinDurability, MaxDurability = x.MaxDurability
                }).ToList();
            }

            /// <summary>
            /// The new chance is computed from the current chance and the list total.
            /// </summary>
            private float GetNewChance(Survival.Models.ItemEntry item, float currentChance, float total)
            {
                if (total <= 0)
                    return currentChance;
                return MultiplyForSkills(item, currentChance / total * 100f) * total / 100f;
            }

            /// <summary>
            /// Food comes more often with the food chance skill, special things with the unique
            /// chance skill (a 20 percent skill makes 10 percent 12).
            /// </summary>
            private float MultiplyForSkills(Survival.Models.ItemEntry item, float currentPercent)
            {
                if (item.Kind == Things.Enums.ThingClass.Food || item.Group == Things.Enums.ThingGroup.Food)
                    currentPercent *= SkillEffectsManager.GetSkillEffectCoefFromDictionary(SkillEffectType.ChanceFood);
                if (item.IsSpecial)
                    currentPercent *= SkillEffectsManager.GetSkillEffectCoefFromDictionary(SkillEffectType.UniChance);
                return currentPercent;
            }
        }

        /// <summary>
        /// How long (in seconds) the box takes to fill again after it is opened; a box with such a
        /// period is reset as it opens.
        /// </summary>
        public int UntilReset;

        public bool IsReset() => UntilReset > 0;
    }
}
