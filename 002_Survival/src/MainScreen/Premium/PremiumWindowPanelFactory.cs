/*
 * Builds the data the premium window shows from PremiumWindowSettings. Each panel gets localized
 * texts and sprites loaded from Resources, and the window data holds the panel count, fixed
 * intervals and the first panel's sound. Every call builds new objects and loads the sprites
 * again.
 */
using System;
using Acme.Localization.Controllers;
using UnityEngine;

namespace MainScreen.Premium
{
    public class PremiumWindowPanelFactory
    {
        private readonly PremiumWindowSettings _settings;
        private readonly LocalizationManager _localization;

        public PremiumWindowPanelData GetPanelData(int index)
        {
            // Get throws for an index outside 0..Length-1.
            var setting = _settings.Get(index);
            // Header and text come from GetText; the images are Resources paths loaded on each
            // call, and they are null when nothing is found at the path.
            return new PremiumWindowPanelData()
            {
                Sound = setting.Sound,
                Header = GetText(setting.Headers),
                Text = GetText(setting.Texts),
                ButtonName = _localization.GetText(setting.ButtonNameKey),
                RightImage = Resources.Load<Sprite>(setting.RightImage),
                LeftImage = Resources.Load<Sprite>(setting.LeftImage),
            };
        }

        public bool IsLastPanel(int index)
        {
            // With 3 panels, index 2 and anything above count as last; with 0 panels every index
            // does.
            return index >= _settings.Length -1;
        }

        public PremiumWindowData GetWindowData()
        {
            var index = 0;

            // Sound comes from panel 0, whose sprites are loaded too just to read it; GetInterval
            // gives NextTimeShow 8 and TextTimeShow 0.5.
            var data = new PremiumWindowData()
            {
                PanelsCount = _settings.Length,
                NextTimeShow = GetInterval(PremiumWindowType.TIME),
                TextTimeShow = GetInterval(PremiumWindowType.IMAGE),
                Sound = GetPanelData(index).Sound,
            };

            
            return data;
        }

        private string GetText(PremiumWindowPanelText[] texts)
        {
            // Only the last entry of the array is used, and an empty array throws
            // IndexOutOfRangeException.
            var last = texts[texts.Length-1];
            
            // Three phrases are joined. With a key K other than FIRST and a type that is neither
            // BEFORE nor AFTER, the result is text(K) + text(K) + the after-discount text; with
            // key FIRST, the first part is the before-discount text.
            return GetPhrase(PremiumWindowPanelTextType.BEFORE, last.Key) +  GetPhrase(last.Type, last.Key) + GetPhrase(PremiumWindowPanelTextType.AFTER, last.Key);
        }

        private string GetPhrase(PremiumWindowPanelTextType type, string key)
        {
            var resources = _localization;
            
            // BEFORE maps to the before-discount key only with FIRST, and AFTER maps to the
            // after-discount key with any key; everything else localizes the key itself.
            return resources.GetText((type, key) switch
            {
                (PremiumWindowPanelTextType.BEFORE, Constants.Localization.Keys.Windows.Premium.FIRST) => 
                    Constants.Localization.Keys.Windows.Premium.BEFORE_DISCOUNT_TEXT,

                (PremiumWindowPanelTextType.AFTER, _) => Constants.Localization.Keys.Windows.Premium.AFTER_DISCOUNT_TEXT,
                
                _ => key,
            });
        }

        private float GetInterval(PremiumWindowType type)
        {
            // IMAGE gives 0.5 and every other type gives 8.
            return type == PremiumWindowType.IMAGE ? 0.5f : 8f;
        }
    }
}
