namespace DefaultNamespace
{
    /// <summary>
    /// Keys the game starts with.
    /// </summary>
    public static class Boot
    {
        /// <summary>
        /// The funded box's product.
        /// </summary>
        public const string FUNDED_BOX_IAP_KEY = "funded_box";
    }
}
