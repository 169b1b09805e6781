namespace Statistics
{
    /// <summary>
    /// A named value a statistic event carries.
    /// </summary>
    public class StringCustomProperty
    {
        public readonly string Name;
        public readonly int Value;

        public StringCustomProperty(string name, int value)
        {
            Name = name;
            Value = value;
        }
    }
}
