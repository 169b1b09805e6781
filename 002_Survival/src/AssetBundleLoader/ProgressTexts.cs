/*
 * Chooses a localization key for a download percent from thresholds set in the asset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AssetBundleLoader
{
    [CreateAssetMenu(menuName = "Data/AssetBundles/Text/Progress")]
    public class ProgressTexts : ScriptableObject
    {
        [SerializeField] private List<ProgressText> _texts;
        
        private List<ProgressText> _sortedTexts;
        private IEnumerable<ProgressText> Texts =>
            _sortedTexts ?? (_sortedTexts = _texts.OrderByDescending(x => x.Percent).ToList());

        public string GetLocalizationKey(int percent)
        {
            // Texts are sorted by Percent descending once and cached, so the first match is the
            // highest threshold reached: with 0, 50 and 100, a percent of 70 gives 50; a percent
            // below every threshold makes First throw.
            var text = Texts.First(x => x.Percent <= percent);
            return text.LocalizationKey;
        }

        /// <summary>
        /// Put between the size downloaded and the size in all.
        /// </summary>
        public string Divider = "/";
    }
}
