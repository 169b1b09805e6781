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
    }
}
