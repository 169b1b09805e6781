/*
 * String constants for the localization keys of popup commands and ad windows, grouped in nested
 * classes.
 */
namespace Acme.Locale
{
    /// <summary>
    /// The localization keys of the popups' texts and buttons.
    /// </summary>
    public static class MessageKeys
    {
        /// <summary>
        /// Keys of the yes and no commands.
        /// </summary>
        public static class Commands
        {
            public const string YesNoCommand = "YesNoCommand";
            public const string YesCommand = "YesCommand";
            public const string NoCommand = "NoCommand";
        }

        /// <summary>
        /// Keys of the ads windows' title, commands and states.
        /// </summary>
        public static class Windows
        {
            /// <summary>
            /// Each value is spelled exactly like its constant's name, and it is the string, not
            /// the name, that a lookup compares.
            /// </summary>
            public const string AdsSettingsTitle = "AdsSettingsTitle";
            public const string AdsCommandWatchAd = "AdsCommandWatchAd";
            public const string AdsCommandWatchAdToolkit = "AdsCommandWatchAdToolkit";
            public const string AdsCommandSeeAd = "AdsCommandSeeAd";
            public const string AdsCommandDontSeeAd = "AdsCommandDontSeeAd";
            public const string AdsCompletion = "AdsCompletion";
            public const string AdsCommandNoIntent = "AdsCommandNoIntent";
            public const string AdsCommandNoAd = "AdsCommandNoAd";
            public const string AdsCommandWaitingPay = "AdsCommandWaitingPay";
            public const string AcceptCommand = "AcceptCommand";
        }
    }
}
