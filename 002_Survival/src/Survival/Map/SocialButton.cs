/*
 * Shows one link's icon and, when clicked, passes that link's Settings to the single registered
 * callback. Set must come before any click, because OnClick reads the settings.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Map
{
    public class SocialButton : MonoBehaviour
    {
        /// <summary>
        /// The class is serializable so entries can be filled in the inspector, and IsActive is
        /// false when Url is null or empty.
        /// </summary>
        [Serializable]
        public class Settings
        {
            public string Id;
            public string Url;
            public Sprite Icon;

            /// <summary>
            /// The link's token (its id).
            /// </summary>
            public string Token => Id;

            /// <summary>
            /// A link is shown when it has an address.
            /// </summary>
            public bool IsActive => !string.IsNullOrEmpty(Url);
        }
        
        [SerializeField] private Image _icon;
        [SerializeField] private Button _button;
        private Settings _settings;
        private Action<Settings> _callback;

        public void Set(Settings settings)
        {
            _settings = settings;
            _icon.sprite = settings.Icon;
        }

        public void Listen(Action<Settings> callback)
        {
            // The previous callback's listener is removed first, so OnClick stays registered once.
            if(_callback != null)
                Unlisten();

            _callback = callback;
            _button.onClick.AddListener(OnClick);
        }

        public void Unlisten()
        {
            _button.onClick.RemoveListener(OnClick);
            _callback = null;
        }

        private void OnClick()
        {
            Debug.Log($"SocialButton.OnClick: {_settings.Id}");
            _callback?.Invoke(_settings);
        }
    }
}
