using System;
using System.Collections.Generic;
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
                return null;
            }

            /// <summary>
            /// Attempts are chosen per DropType, so each type rolls on its own.
            /// </summary>
            private int GetAttempts(DropType type)
            {
                return 0;
            }

            private List<Survival.Models.ItemEntry> SetEntries(
                List<Survival.Models.ItemEntry> enterItems, int attempts, int playerLevel)
            {
                return null;
            }

            private bool IsSingletonKind(Things.Enums.ThingClass kind)
            {
                return false;
            }

            /// <summary>
            /// Picks an index by weighing chances against sumChance, which should be the total of
            /// the chances in the list.
            /// </summary>
            private int GetItemIndexForAdd(List<Survival.Models.ItemEntry> items, float sumChance)
            {
                return 0;
            }

            /// <summary>
            /// Skill effects are applied to the item list before the roll, so chances change with
            /// the player's skills.
            /// </summary>
            private List<Survival.Models.ItemEntry> GetItemsAfterSkillImplement(
                List<Survival.Models.ItemEntry> items)
            {
                return null;
            }

            /// <summary>
            /// The new chance is computed from the current chance and the list total.
            /// </summary>
            private float GetNewChance(Survival.Models.ItemEntry item, float currentChance, float total)
            {
                return 0;
            }

            private float MultiplyForSkills(Survival.Models.ItemEntry item, float currentPercent)
            {
                return 0;
            }
        }
    }
}
