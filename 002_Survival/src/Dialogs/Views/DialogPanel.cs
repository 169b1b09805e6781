/*
 * One speaker's panel. It shows an atlas portrait, a name and localized text, and shows either the
 * continue button or the close button depending on whether the phrase is the last one. Listen
 * hands the callbacks to both buttons, and Unlisten detaches them.
 */
using System;
using Acme.Localization.Controllers;
using Setting.Models;
using Survival.Widgets.UI.Button;
using Zenject;
using UnityEngine;
using UnityEngine.UI;

namespace Dialogs.Views
{
    public class DialogPanel : MonoBehaviour
    {
        [Inject] LocalizationManager _localization;

        [SerializeField] Image _portrait;
        [SerializeField] Text _name;
        [SerializeField] Text _text;
        [SerializeField] UISimpleButton _continue;
        [SerializeField] UISimpleButton _close;
        [SerializeField] Text _closeText;

        public void Listen(Action onContinue, Action onClose)
        {
            _continue.Listen(onContinue);
            _close.Listen(onClose);
        }

        public void Unlisten()
        {
            _continue.Unlisten();
            _close.Unlisten();
        }

        public void ShowPanel(string portrait, string name, string text, bool isLast)
        {
            _portrait.sprite = Util.GetAtlasIcon(portrait);
            _name.text = name;
            // Only the text goes through localization; the name is shown as given.
            _text.text = _localization.Get(text);
            // Exactly one of the two buttons is active after this pair of calls.
            _continue.gameObject.SetActive(!isLast);
            _close.gameObject.SetActive(isLast);
            // The close label is reset from the settings constant on every call.
            _closeText.text = GameSettings.TEXTS.LETS_REDUCTION;
        }
    }
}
