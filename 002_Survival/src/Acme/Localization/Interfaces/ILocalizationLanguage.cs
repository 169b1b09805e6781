using Acme.Localization.Enums;

namespace Acme.Localization.Interfaces
{
    /// <summary>
    /// Switches the language the texts are looked up in.
    /// </summary>
    public interface ILocalizationLanguage
    {
        void SetLanguage(Language language);
    }
}
