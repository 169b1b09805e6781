namespace Survival.Controllers
{
    /// <summary>
    /// Localization keys of the process windows' texts: hour and day labels (H1..H5, D1..D5, by
    /// plural form) and button captions.
    /// </summary>
    public static class UIText
    {
        public const string H1 = "H1";
        public const string H2 = "H2";
        public const string H3 = "H3";
        public const string H4 = "H4";
        public const string H5 = "H5";
        public const string D1 = "D1";
        public const string D2 = "D2";
        public const string D3 = "D3";
        public const string D4 = "D4";
        public const string D5 = "D5";
        public const string Cancel = "Cancel";
        public const string GoBack = "GoBack";
    }
}
