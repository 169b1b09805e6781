/*
 * Reads the interstitial and video auto-preload flags from PlayerPrefs once, defaulting to 0 when
 * unset.
 */
using UnityEngine;

namespace Advertising.Enums
{
    public static class AutoPreload
    {
        public static readonly int Interstitial = PlayerPrefs.GetInt("AutoPreloadInterstitial", 0);
        public static readonly int Video = PlayerPrefs.GetInt("AutoPreloadVideo", 0);
    }
}
