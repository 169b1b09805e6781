namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// The dublons the free resources give: in the main markets, and elsewhere.
    /// </summary>
    public static class ConstGame
    {
        public const int RandomFreeResources = 10;
        public const int RandomFreeResourcesOther = 5;
    }
}
