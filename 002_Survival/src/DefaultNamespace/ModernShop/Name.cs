namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// Uids of things the shop shows an icon of its own for.
    /// </summary>
    public static class Name
    {
        public const string Gold = "gold";
        public const string Lightning = "lightning";
        public const string Dublons = "dublon";
        public const string Bonfire = "bonfire";
        public const string Random = "Random";
    }
}
