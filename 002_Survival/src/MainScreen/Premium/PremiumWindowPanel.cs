/*
 * One premium panel's view: Set fills its header, text, images and button label, Listen adds click
 * handlers to its button, and Unlisten removes them all.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace MainScreen.Premium
{
    public class PremiumWindowPanel : MonoBehaviour
    {
        [SerializeField] private Text _header;
        [SerializeField] private Text _text;
        [SerializeField] private Image _rightImage;
        [SerializeField] private Image _leftImage;
        [SerializeField] private Text _buttonText;
        [SerializeField] private UISimpleButton _button;


        public void Listen(Action onButton)
        {
            _button.onClick += onButton;
        }

        public void Unlisten()
        {
            // Setting onClick to null drops every handler on the button, including any added
            // through Button.
            _button.onClick = null;
        }

        public void Set(string header, string text, Sprite rightImge, Sprite leftImage, string buttonText, float textInterval)
        {
            _header.text = header;
            _text.text = text;
            _rightImage.sprite = rightImge;
            _leftImage.sprite = leftImage;
            _buttonText.text = buttonText;
        }

        /// <summary>
        /// The panel's button (the purchase's).
        /// </summary>
        public UISimpleButton Button => _button;
    }
}
