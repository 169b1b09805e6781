namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// The places a rewarded video is shown from, as the ads log them.
    /// </summary>
    public static class IronSourceViewLog
    {
        public const string Shop = "Shop";
        public const string Wall = "Wall";
    }
}
