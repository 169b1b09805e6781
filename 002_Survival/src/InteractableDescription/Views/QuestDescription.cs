/*
 * Quest pop-up sub-view with a title, layout-sized text and a public QuestStep array. Init only
 * sets the text and stores the hide callback and move flag, and Hide runs that callback before
 * hiding the BaseDescription on Parent.
 */
using System;
using Acme.Localization.Controllers;
using DG.Tweening;
using Other.UISupport;
using Survival.Controllers;
using Survival.Models;
using Survival.Widgets.UI.Button;
using InteractableDescription.Enums;
using InteractableDescription.Views.Helpers;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Object = UnityEngine.Object;

namespace InteractableDescription.Views
{
    public class QuestDescription : BaseDescription
    {
        [SerializeField] private Text _title;
        [SerializeField] private AutosizeLayoutTextRect _text;
        public QuestStep[] Steps;
        
        private Coroutine _routine;
        
        private Action _onHide;
        private bool _movable;

        public override DescriptionType Type { get; }
        
        /// <summary>
        /// Empty override, so this view does nothing at this step.
        /// </summary>
        protected override void SetTransform()
        {
        }
        
        public void Init(string title, string text, RectTransform target, Action onHide = null, bool moveable = false)
        {
            _title.text = title;
            _text.Text = text;

            _onHide = onHide;
            _movable = moveable;
        }

        /// <summary>
        /// The hide callback runs before the parent hides, and a null callback is skipped.
        /// </summary>
        public override void Hide()
        {
            if(_onHide != null)
                _onHide.Invoke();
            
            Parent.GetComponent<BaseDescription>().Hide();
        }
    }
}
