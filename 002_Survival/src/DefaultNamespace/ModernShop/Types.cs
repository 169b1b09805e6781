namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// The goods that run on a timer once bought (the auto sale, doubled revivals and experience), and the
    /// dublon as analytics names it.
    /// </summary>
    public static class Types
    {
        public const string AutoSale = "AutoSale";
        public const string DoubledRevivals = "DoubledRevivals";
        public const string DoubledExperience = "DoubledExperience";
        public const string Dublon = "Dublon";

        public static readonly string[] GoodsTypes = { AutoSale, DoubledRevivals, DoubledExperience };
    }
}
