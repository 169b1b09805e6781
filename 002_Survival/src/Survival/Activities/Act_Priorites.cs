namespace Survival.Activities
{
    /// <summary>
    /// The order in which competing activities are offered: a higher priority comes first.
    /// </summary>
    public static class Act_Priorites
    {
        public const int Consumator = 10;
        public const int Builder = 20;
    }
}
