namespace Survival.Scales.DataBase
{
    /// <summary>
    /// Localization holds a key, not display text.
    /// </summary>
    public class WindowView
    {
        public string Localization;
        public string Icon;
        public string Value;
    }
}
