namespace Acme.Localization.Enums
{
    /// <summary>
    /// The keys of the texts the game shows under fixed names.
    /// </summary>
    public static class StaticLocalizationKey
    {
        public const string DiaryTheme = "DiaryTheme";
        public const string PageNumber = "PageNumber";
    }
}
