using Acme.Localization.Controllers;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Acme.Localization.Components
{
    /// <summary>
    /// Shows the text of its key, in the current language, in the Text on the same object, and
    /// shows it again when the language changes.
    /// </summary>
    public class TextLocalization : MonoBehaviour
    {
        [SerializeField] private string _key;

        [Inject] private LocalizationManager _localization;

        public string Key
        {
            get => _key;
            set
            {
                _key = value;
                Refresh();
            }
        }

        private void OnEnable()
        {
            if (_localization != null)
                _localization.OnChanged += Refresh;
            Refresh();
        }

        private void OnDisable()
        {
            if (_localization != null)
                _localization.OnChanged -= Refresh;
        }

        private void Refresh()
        {
            var text = GetComponent<Text>();
            if (_localization == null || text == null || _key == null)
                return;

            text.text = _localization.GetText(_key);
        }

        /// <summary>
        /// The Text it fills.
        /// </summary>
        public Text Component => GetComponent<Text>() ?? gameObject.AddComponent<Text>();
    }
}
