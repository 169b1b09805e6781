/*
 * Plain pop-up sub-view with a title and layout-sized text. Init sets both and stores the hide
 * callback and move flag, and Hide runs the callback before asking the BaseDescription on Parent
 * to hide.
 */
using System;
using Other.UISupport;
using DG.Tweening;
using InteractableDescription.Enums;
using UnityEngine;
using UnityEngine.UI;

namespace InteractableDescription.Views
{
    public class SimpleDescription : BaseDescription
    {
        [SerializeField] private Text _title;
        [SerializeField] private AutosizeLayoutTextRect _text;

        private Coroutine _routine;
        
        private Action _onHide;
        private bool _movable;

        public override DescriptionType Type { get; }
        
        public void Init(string title, string text, RectTransform target, Action onHide = null, bool moveable = false)
        {
            _title.text = title;
            _text.Text = text;

            _onHide = onHide;
            _movable = moveable;
        }

        /// <summary>
        /// The parent's BaseDescription is looked up on every call, so it must be present when the
        /// pop-up closes.
        /// </summary>
        public override void Hide()
        {
            if(_onHide != null)
                _onHide.Invoke();
            
            Parent.GetComponent<BaseDescription>().Hide();
        }
    }
}
