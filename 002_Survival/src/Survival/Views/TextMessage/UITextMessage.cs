/*
 * Shows a localized, optionally formatted message on a canvas group, fading it in and out over 0.3
 * seconds. A request made while the level is unloading is not shown. Its key and values are kept
 * instead, so the next language change, or Start, writes their text without making it visible.
 * Show clears that pending key, so a later language change leaves a shown message's text alone.
 */
using Acme.Gui.Controllers;
using Acme.Localization.Controllers;
using Acme.Localization.Signals;
using DG.Tweening;
using LoadLevelManager.Signals;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.TextMessage
{
	public class UITextMessage : MonoBehaviour
	{
		[SerializeField] private CanvasGroup _canvasGroup;
		[SerializeField] private Text _text;

		[Inject] private UnloadLevel _unloadLevel;
		[Inject] private LocalizationSignal.OnLanguageChanged _languageChanged;
		[Inject] private LocalizationManager _localizationManager;
		
		private bool _visible;

		private Tweener _hide;
		private Tweener _show;

		private string _domain;
		private object[] _values;
		private float _savedAlpha;
		
		private void Awake()
        {
            _visible = false;
            _hide = _canvasGroup.DOFade(0f, 0.3f);
            _show = _canvasGroup.DOFade(1f, 0.3f);
            // Completing the fade-out at once leaves the group at alpha 0, so the message starts
            // hidden.
            _hide.Complete();
        }

        private void Dispose()
        {
            // Each tween is killed only while still active, and it is completed as it dies.
            if(_hide.IsActive())
                _hide.Kill(true);
            if(_show.IsActive())
                _show.Kill(true);
        }

        private void Start()
        {
            // Runs before subscribing, so a key stored before Start is filled in at once.
            OnLanguage();
            _languageChanged.AddListener(OnLanguage);
        }

        private void OnLanguage()
        {
            if(_domain == null)
                return;

            var text = _localizationManager.Get(_domain);
            
            // With null values the localized text is used as is; otherwise it is a format string,
            // so a localized "Got {0}" with values {5} gives "Got 5".
            _text.text = _values == null
                ? text
                : string.Format(text, _values);
        }
        
        private void OnShow(string key, object[] values)
        {
            if (Show(key, values))
                return;
            
            _domain = key;
            _values = values;
        }

        private bool Show(string key, object[] values)
        {
            if (_unloadLevel.Working)
                return false;
            
            var text = _localizationManager.Get(key);
          
            _text.text = values == null
                ? text
                : string.Format(text, values);
            
            Show();
            return true;
        }

        private void Show()
		{
			_domain = null;
			_values = null;
            // The fade-out is paused only when the message was hidden, so it does not fight the
            // fade-in; the fade-in is restarted only if it is not already playing.
            if(!_visible)
                _hide.Pause();
            _visible = true;
            if(!_show.IsActive() || !_show.IsPlaying())
                _show.Play();
        }

		private void OnHide()
		{
			Hide();
		}

		private bool Hide()
		{	
			_visible = false;
            if(_show.IsActive())
                _show.Pause();
            if(!_hide.IsActive() || !_hide.IsPlaying())
                _hide.Play();

			return true;
		}

		private void OnTimeHide(float time)
		{
			
		}
	}
}
