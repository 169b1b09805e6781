namespace Vector
{
    public static class Constants
    {
        public static class AssetBundle
        {
            /// <summary>
            /// The folder of the asset bundles, inside the download folder.
            /// </summary>
            public const string Path = "AssetBundles";
        }
    }
}
