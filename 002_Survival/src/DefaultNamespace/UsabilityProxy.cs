namespace DefaultNamespace
{
    /// <summary>
    /// Handed to a hint made in code (TimeOfferWindow's close hint); it carries nothing.
    /// </summary>
    public class UsabilityProxy
    {
    }

    /// <summary>
    /// Localization keys of the hints that tell a control's key.
    /// </summary>
    public static class LocalizationPropertyManager
    {
        public const string ControllerTabButton = "controller_tab_button";
    }
}
