using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets
{
    /// <summary>
    /// A station screen's recipe name: its text, its result's icon and the button that picks it.
    /// </summary>
    public class UIRecipeName : MonoBehaviour
    {
        [SerializeField] private Text _text;
        [SerializeField] private Image _icon;
        [SerializeField] private UISimpleButton _button;

        public void SetInteractable(bool interactable, bool blink, bool focus, bool sound)
        {
            _button.SetEnable(interactable);
            _button.Focus(focus);
        }

        public void SetText(string text, bool show)
        {
            _text.text = text;
            _text.gameObject.SetActive(show);
        }

        public void SetIcon(string icon) =>
            _icon.sprite = string.IsNullOrEmpty(icon) ? null : Resources.Load<Sprite>($"CraftedItems/{icon}");
    }
}
