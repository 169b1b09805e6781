namespace Survival.Data
{
    /// <summary>
    /// The editor's "Create" menu paths of the characteristic and effect assets.
    /// </summary>
    public static class CreatorMenuTypes
    {
        public static class CHARACTERISTIC
        {
            public const string NAME = "Survival/Characteristics/Characteristics Data";
        }

        public static class EFFECT
        {
            public const string NAME = "Survival/Characteristics/Effects Data";
        }
    }
}
