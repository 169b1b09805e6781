namespace Dublons.Signals
{
    /// <summary>
    /// What dublons are spent on, as the bank is opened for it.
    /// </summary>
    public static class DublonItem
    {
        public const string Backpack = "Backpack";
    }
}
