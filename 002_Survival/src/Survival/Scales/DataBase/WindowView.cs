namespace Survival.Scales.DataBase
{
    /// <summary>
    /// Localization holds a key, not display text.
    /// </summary>
    public class WindowView : IBuffable
    {
        public string Localization;
        public string Icon;
        public string Value;
        public string NameUid;
        public string DescriptionUid;
        /// <summary>
        /// Views are listed by ascending Priority.
        /// </summary>
        public int Priority;

        private int _modifier;

        public WindowView()
        {
        }

        public WindowView(string icon, string value)
        {
            Icon = icon;
            Value = value;
        }

        /// <summary>
        /// A number shown on the icon, with a percent sign when isPercent.
        /// </summary>
        public WindowView(string icon, float modifier, bool isPercent)
            : this(icon, (int)modifier + (isPercent ? "%" : ""))
        {
            _modifier = (int)modifier;
        }

        public int GetModifier() => _modifier;

        public WindowView Clone() => (WindowView)MemberwiseClone();

        /// <summary>
        /// The text of the effect's row: its localized name.
        /// </summary>
        public string DescriptionText => Acme.Localization.Controllers.LocalizationManager.Instance?.GetText(Localization) ?? Localization;
    }
}
