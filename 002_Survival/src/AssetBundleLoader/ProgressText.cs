/*
 * Pairs a percent with a localization key; Unity can serialize it.
 */
using UnityEngine;
using System;

namespace AssetBundleLoader
{
    [Serializable]
    public class ProgressText
    {
        public int Percent;
        public string LocalizationKey;
    }
}
