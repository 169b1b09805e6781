/*
 * Popup view that fills in the header, description and dublon amount text and sends every close
 * button to one callback; Unlisten detaches the buttons before the base class teardown.
 */
using System;
using Containers.Models;
using Survival.Views.UIView;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


namespace InteractionObjects.LongUnlock
{
    public class LongUnlockDonePopupWindow : SlidingWindowPrefab
    {
        [SerializeField] private global::Survival.Widgets.UI.Button.UISimpleButton[] _closeButtons;

        [SerializeField] private Text _header;
        [SerializeField] private Text _description;

        [SerializeField] private Text _amountDublonsText;
        [SerializeField] private Image _icon;


        public void Set(string header, string description, int dublons)
        {
            _header.text = header;
            _description.text = description;
            _amountDublonsText.text = dublons.ToString();
        }

        public void Listen(Action onClose)
        {
            // All buttons share the one callback, so pressing any of them has the same effect.
            foreach (var button in _closeButtons)
                button.Listen(onClose);
        }
        public override void Unlisten()
        {
            foreach (var button in _closeButtons)
                button.Unlisten();
                
            base.Unlisten();
        }
    }
}
