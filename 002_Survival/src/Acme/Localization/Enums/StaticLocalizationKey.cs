namespace Acme.Localization.Enums
{
    /// <summary>
    /// Localization keys the game's views name in code.
    /// </summary>
    public static class StaticLocalizationKey
    {
        public const string PageNumber = "PageNumber";
    }
}
