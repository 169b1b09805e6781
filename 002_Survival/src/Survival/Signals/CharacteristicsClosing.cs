namespace Survival.Signals
{
    /// <summary>
    /// Where the characteristics that close things stand: the monster's.
    /// </summary>
    public class CharacteristicsClosing
    {
        public MonsterClosing CharacteristicsClosingMonster { get; } = new MonsterClosing();
    }

    public class MonsterClosing
    {
        public MonsterPregnancy MonsterPregnancy { get; } = new MonsterPregnancy();
    }

    /// <summary>
    /// Whether the monster's pregnancy lets it spawn.
    /// </summary>
    public class MonsterPregnancy
    {
        public bool EnSpawn { get; set; }
    }

    /// <summary>
    /// The names of the monster's characteristics.
    /// </summary>
    public static class CharacteristicsClosingMonster
    {
        public const string MonsterPregnancy = "MonsterPregnancy";
    }
}
