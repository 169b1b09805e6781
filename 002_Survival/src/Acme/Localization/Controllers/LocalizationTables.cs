namespace Acme.Localization.Controllers
{
    /// <summary>
    /// The tables the texts are kept in.
    /// </summary>
    public static class LocalizationTables
    {
        public const string Desinitions = "Desinitions";
        public const string ItemDescription = "ItemDescription";
        public const string UI = "UI";
    }
}
