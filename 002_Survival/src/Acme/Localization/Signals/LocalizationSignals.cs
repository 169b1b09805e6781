namespace Acme.Localization.Signals
{
    /// <summary>
    /// The message sent once the texts are loaded.
    /// </summary>
    public class OnLocalizationLoaded
    {
    }

    /// <summary>
    /// The message sent when the language changes in the editor.
    /// </summary>
    public class OnLocalizationChanged
    {
    }

    public class LocalizationLoaded
    {
    }

    public class LocalizationChanged
    {
    }
}
