namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// The localization keys of what a price is paid in.
    /// </summary>
    public static class Currency
    {
        public const string Dublon = "Dublon";
        public const string Video = "Video";
        public const string Free = "Free";
    }
}
