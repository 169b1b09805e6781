using System;
using Acme.Localization.Enums;
using Acme.Localization.Interfaces;
using Acme.Localization.Signals;
using Zenject;

namespace Acme.Localization.Controllers
{
    /// <summary>
    /// Looks texts up by key in the loaded data for the current language; a key with no text
    /// gives the key back.
    /// </summary>
    public class LocalizationManager : ILocalizationLanguage, ILocalizationInternal, ILocalization
    {
        [Inject] private PlainLocalizationData _data;

        [Inject(Optional = true)] private LocalizationSignal.OnLanguageChanged _languageChanged;

        /// <summary>
        /// The manager made last, for views that are not injected.
        /// </summary>
        public static LocalizationManager Instance { get; private set; }

        public LocalizationManager()
        {
            Instance = this;
        }

        public Language Language { get; private set; }

        public bool IsLoaded { get; private set; }

        /// <summary>
        /// Fired when the texts are loaded and each time the language changes.
        /// </summary>
        public event Action OnChanged;

        public string GetText(string key)
        {
            return TryGetValue(key, out var value) ? value : key;
        }

        public string this[string key] => GetText(key);

        /// <summary>
        /// The key's text with {0}, {1}... filled in from the arguments.
        /// </summary>
        public string Format(string key, params object[] args) => string.Format(GetText(key), args);

        public string Get(string key) => GetText(key);

        /// <summary>
        /// The text of the key; every table shares the one set of keys.
        /// </summary>
        public string Get(string key, string table) => GetText(key);

        public string GetString(string key) => GetText(key);

        public string Localize(string key) => GetText(key);

        public string GetValueByKey(string key) => GetText(key);

        public string GetLocalization(string key) => GetText(key);

        public string GetLocalization(string key, int table) => GetText(key);

        public string GetValue(string key) => GetText(key);

        public string Translate(string key) => GetText(key);

        public string GetStr(string key) => GetText(key);

        public string GetLocalizedText(string key) => GetText(key);

        public string GetTranslate(string key) => GetText(key);

        public string GetTextById(string key) => GetText(key);

        public string Text(string key) => GetText(key);

        public string GetAllWords(string key) => GetText(key);

        /// <summary>
        /// The key's text read as a whole number (a count kept in the texts), or 0 when it is none.
        /// </summary>
        public int GetInt(string key)
        {
            return TryGetValue(key, out var value) && int.TryParse(value, out var number) ? number : 0;
        }

        public bool Has(string key) => TryGetValue(key, out _);

        /// <summary>
        /// The key's text in the given language, whatever the current one; a key with no text
        /// gives the key back.
        /// </summary>
        public string ReturnText(string key, Language language)
        {
            return key != null && _data != null && _data.TryGet(language, key, out var value) ? value : key;
        }

        public bool TryGetValue(string key, out string value)
        {
            value = null;
            return key != null && _data != null && _data.TryGet(Language, key, out value);
        }

        public void SetLanguage(Language language)
        {
            Language = language;
            Changed();
        }

        /// <summary>
        /// The handler of OnLocalizationLoaded.
        /// </summary>
        public void OnLoaded()
        {
            IsLoaded = true;
            Changed();
        }

        /// <summary>
        /// The handler of OnLocalizationChanged: moves to the next language.
        /// </summary>
        public void ChangeLanguage()
        {
            var count = Enum.GetValues(typeof(Language)).Length;
            SetLanguage((Language)(((int)Language + 1) % count));
        }

        private void Changed()
        {
            OnChanged?.Invoke();
            _languageChanged?.Fire();
        }

        /// <summary>
        /// The text telling the player's level is below a place's (key "YourLvlIsLess").
        /// </summary>
        public string GetYourLvlIsLessText() => GetText("YourLvlIsLess");

        /// <summary>
        /// The current language as its prefix ("en", "ru").
        /// </summary>
        public string LanguageToPrefix() => Language.ToString().ToLowerInvariant();

        public string GetCoomingSoonText() => GetText("CoomingSoon");

        public string GetPassTutorialToOpen() => GetText("PassTutorialToOpen");

        /// <summary>
        /// The text of the key; every table's keys are kept together.
        /// </summary>
        public string Translate(string table, string key) => GetText(key);

        /// <summary>
        /// The texts are to be loaded again (from the downloaded bundles).
        /// </summary>
        public void clear() => IsLoaded = false;

        /// <summary>
        /// The text of a key (a label's content, an item's fixed name).
        /// </summary>
        public string Content(string key) => GetText(key);

        public string Fixed(string key) => GetText(key);

        /// <summary>
        /// Puts the texts under the object in the language: a text that is a key gets its text.
        /// </summary>
        public void SetLanguage(UnityEngine.GameObject root)
        {
            foreach (var text in root.GetComponentsInChildren<UnityEngine.UI.Text>(true))
                if (text.text != null && TryGetValue(text.text, out var value))
                    text.text = value;
        }

        /// <summary>
        /// One of the key's variants ("a_description" has "a_0_description", "a_1_description"...), at random;
        /// the key's own text when it has none.
        /// </summary>
        public string GetRand(string key)
        {
            var split = key.LastIndexOf('_');
            var variants = new System.Collections.Generic.List<string>();
            for (var i = 0; split > 0 && Has($"{key.Substring(0, split)}_{i}{key.Substring(split)}"); i++)
                variants.Add(GetText($"{key.Substring(0, split)}_{i}{key.Substring(split)}"));
            return variants.Count > 0 ? variants[UnityEngine.Random.Range(0, variants.Count)] : GetText(key);
        }

        /// <summary>
        /// A price as the shop shows it (the "Price" text with the amount, when there is one).
        /// </summary>
        public string GetTextPrice(string price) =>
            string.IsNullOrEmpty(price) || !Has("Price") ? price : Format("Price", price);

        public string this[string table, string key] => GetText(key);

        /// <summary>
        /// The text of a key with a number put in; the manager as its controller.
        /// </summary>
        public string Get(string key, int value) => Format(key, value);

        public LocalizationManager Controller => this;

        /// <summary>
        /// A parameter's text (a text the game keeps by a fixed key).
        /// </summary>
        public string GetParameter(string key) => GetText(key);

        /// <summary>
        /// The text of the key with the value put in its place.
        /// </summary>
        public string Content(string value, string key) => Format(key, value);

        /// <summary>
        /// The question of upgrading the construction, its name put in.
        /// </summary>
        public string Upgrade(string construction) => Format("upgrade", GetText(construction));

        /// <summary>
        /// Applies the current language again.
        /// </summary>
        public void SetLanguage() => SetLanguage(Language);
    }
}
