using System;


namespace DefaultNamespace.Exp
{
    /// <summary>
    /// One row per level: ForLevel is the experience needed, the rest are rewards and stats at that
    /// level.
    /// </summary>
    [Serializable]
    public class ExpValue
    {
        public int Level;
        public int ForLevel;
        public int Loot;
        public int Building;
        public int Station;
        public int Quest;
        public int Bot;
        public int Enemy;
        public float TimeHpRegen;
        public int Hp;
        public int Armor;

        /// <summary>
        /// The experience this level gives for a source of that type; LevelUp has no field and gives 0.
        /// </summary>
        public int GetValue(ExpType type)
        {
            switch (type)
            {
                case ExpType.Loot: return Loot;
                case ExpType.Station: return Station;
                case ExpType.Quest: return Quest;
                case ExpType.Bot: return Bot;
                case ExpType.Enemy: return Enemy;
                case ExpType.Building: return Building;
                default: return 0;
            }
        }
    }
}
