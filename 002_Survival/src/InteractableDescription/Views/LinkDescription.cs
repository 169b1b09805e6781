/*
 * Link pop-up sub-view that sets a title and auto-sized text and stores a hide callback and a move
 * flag. Hiding runs the callback, then hides the BaseDescription on Parent.
 */
using System;
using Other.UISupport;
using DG.Tweening;
using InteractableDescription.Enums;
using UnityEngine;
using UnityEngine.UI;

namespace InteractableDescription.Views
{
    public class LinkDescription : BaseDescription
    {
        [SerializeField] private Text _title;
        [SerializeField] private AutosizeTextRect _text;
        [SerializeField] private Image _icon;

        private Coroutine _routine;
        
        private Action _onHide;
        private bool _movable;

        /// <summary>
        /// With no setter or initializer, it reports the default DescriptionType.
        /// </summary>
        public override DescriptionType Type { get; }

        public void Init(string title, string text, Transform target, Action onHide = null, bool moveable = false)
        {
            _title.text = title;
            _text.Text = text;

            _onHide = onHide;
            _movable = moveable;
        }

        public override void Hide()
        {
            if(_onHide != null)
                _onHide.Invoke();
            
            Parent.GetComponent<BaseDescription>().Hide();
        }
    }
}
