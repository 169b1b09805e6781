namespace Survival.Windows
{
    /// <summary>
    /// The key (lockpick) that opens a superbox or a closed container.
    /// </summary>
    public static class KeyItem
    {
        public const string UID = "Key";
    }
}
