namespace Statistics.Signals
{
    /// <summary>
    /// A value for the statistic its tags name, joined by dots ("monsters.killed.self").
    /// </summary>
    public class Param
    {
        public readonly string Key;
        public readonly Storable Type;
        public readonly double Value;

        public Param(string[] tags, Storable type, double value)
        {
            Key = string.Join(".", tags);
            Type = type;
            Value = value;
        }
    }

    public enum Storable
    {
        INT
    }

    /// <summary>
    /// The parts of statistics' keys.
    /// </summary>
    public static class Tag
    {
        public const string MONSTERS = "monsters";
        public const string KILLED = "killed";
        public const string SELF = "self";
        public const string BY = "by";
        public const string HANDS = "hands";
        public const string WEAPON = "weapon";
        public const string NAME = "name";
    }
}
