using System;
using System.Collections.Generic;
using DefaultNamespace.Exp;
using Survival.Utils;

namespace Survival.Ai.Enemy.Models
{
    /// <summary>
    /// What a monster is: its id and name, its AI, its health by level, the experience it gives and its loot.
    /// </summary>
    [Serializable]
    public class MonsterDefinition
    {
        public Key ID;
        public Key Name;
        public int Level;
        public MonsterAiType Type;
        public ExpType Experience;
        public Health HealthParameter;
        public Dungeon DungeonAi;

        [Serializable]
        public class Key
        {
            public string Value;

            public string Localized() => LocalizationUtils.Localize(Value);
        }

        [Serializable]
        public class Health
        {
            /// <summary>
            /// By the monster's level.
            /// </summary>
            public List<Characteristics> LevelCharacteristics;
        }

        [Serializable]
        public class Characteristics
        {
            public List<Parameter> Parameters;
        }

        /// <summary>
        /// A statistic of the monster and its value.
        /// </summary>
        [Serializable]
        public class Parameter
        {
            public string Stat;
            public double Value;
        }

        [Serializable]
        public class Dungeon
        {
            public DropTable DropContainer;
        }

        /// <summary>
        /// The containers a dead monster may leave (the prefab at PathContainerObject), each reached by a roll
        /// of at least its chance.
        /// </summary>
        [Serializable]
        public class DropTable
        {
            public string PathContainerObject;
            public List<Entry> Containers = new List<Entry>();

            /// <summary>
            /// The container of the highest chance the roll reaches; none when it reaches none.
            /// </summary>
            public Entry? RandomItemForContainer(int roll)
            {
                Entry? result = null;
                foreach (var entry in Containers)
                    if (roll >= entry.Chance && (result == null || entry.Chance > result.Value.Chance))
                        result = entry;
                return result;
            }
        }

        [Serializable]
        public struct Entry
        {
            public int Chance;
            public List<DropContainers.Models.PartData> PartDatas;
            public int Volume;
        }
    }

    public enum MonsterAiType
    {
        Melle,
        SpittingMonster
    }
}
