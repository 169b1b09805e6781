/*
 * Keeps the config and language text assets taken from the downloaded bundles; callers run a load
 * method first, then read the matching property.
 */
using UnityEngine;

namespace AssetBundleLoader
{
    /// <summary>
    /// The game's config and language texts that come in the downloaded bundles.
    /// </summary>
    public static class AssetManager
    {
        public const string CONFIG_BUNDLE = "config";
        public const string LANGUAGE_BUNDLE = "language";

        public static TextAsset Config { get; private set; }

        public static TextAsset Language { get; private set; }

        public static void LoadConfigFromAssetBundle()
        {
            // When the lookup returns null, the earlier Config stays, so a failed load never
            // clears a value already held.
            Config = BundlesManager.Get<TextAsset>(CONFIG_BUNDLE, "Config") ?? Config;
        }

        public static void LoadLanguageFromAssetBundle()
        {
            // The same rule as Config: a null lookup keeps the previous Language.
            Language = BundlesManager.Get<TextAsset>(LANGUAGE_BUNDLE, "Language") ?? Language;
        }
    }
}
