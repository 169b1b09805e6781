/*
 * Found-item pop-up sub-view that shows a title, text and an optional icon. Its Ok and Close
 * buttons hide it, and its Make button runs the action given to Init and then hides. Init stores
 * the callbacks and places the view through SetPosition. Hide runs the hide callback and then
 * hides the BaseDescription on Parent, so the container closes too.
 */
using Survival.Widgets.UI.Button;
using System;
using InteractableDescription.Enums;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace InteractableDescription.Views
{
    public class ItemFindDescription : BaseDescription
    {
        [SerializeField] private Text _title;
        [SerializeField] private Text _text;
        [SerializeField] private Image _icon;

        [SerializeField] private UISimpleButton _buttonClose;
        [SerializeField] private UISimpleButton _buttonOk;
        [SerializeField] private UISimpleButton _buttonMake;
        
        private Action _onHide;
        private Action _onMake;

        /// <summary>
        /// With no setter or initializer, this always reports the default DescriptionType value.
        /// </summary>
        public override DescriptionType Type { get;  }

        /// <summary>
        /// Button handlers are bound once and read the callback fields at click time, so each Init
        /// call can replace them.
        /// </summary>
        private void Start()
        {
            _buttonOk.OnClick(() =>
            {
                Hide();
            });

            _buttonClose.OnClick(() =>
            {
                Hide();
            });
            
            _buttonMake.OnClick(Make);
        }

        private void ListenBack(Action close)
        {
            
        }

        protected override void SetTransform()
        {
        }

        public void Init(string title, string text, string icon, RectTransform target, Action onMake = null, Action onHide = null, bool moveable = false)
        {
            _title.text = title;
            _text.text = text;
            
            if(icon != null)
            {
                // Icons load by name from Resources under Icons/; when the name is null the image
                // is hidden.
                _icon.sprite = Resources.Load<Sprite>($"Icons/{icon}");
                _icon.gameObject.SetActive(true);
            }
            else
                _icon.gameObject.SetActive(false);
            
            _onMake = onMake;
            _onHide = onHide;
            
            SetPosition(target, moveable);
        }

        public override void Hide()
        {
            if(_onHide != null)
                _onHide.Invoke();
            
            Parent.GetComponent<BaseDescription>().Hide();
        }

        /// <summary>
        /// The make action runs before hiding, and a null action is skipped.
        /// </summary>
        private void Make()
        {
            _onMake?.Invoke();
            Hide();
        }
    }
}
