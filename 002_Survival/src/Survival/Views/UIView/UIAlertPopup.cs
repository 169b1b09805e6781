/*
 * Sliding popup with a header and a description; its OK and close buttons both run the same close
 * action.
 */
using System;
using DG.Tweening;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.UIView
{
    public partial class UIAlertPopup : SlidingWindowPrefab
    {
        [SerializeField]
        private Text _header;
        [SerializeField]
        private Text _description;
        [SerializeField]
        private UISimpleButton _okButton;
        [SerializeField]
        private UISimpleButton _closeButton;

        /// <summary>
        /// Calling this twice without Unlisten in between may leave both actions attached,
        /// depending on UISimpleButton.
        /// </summary>
        public void Listen(Action onClose)
        {
            _okButton.Listen(onClose);
            _closeButton.Listen(onClose);
        }

        public override void Unlisten()
        {
            _okButton.Unlisten();
            _closeButton.Unlisten();
            // The buttons are released first, then the base window's teardown runs.
            base.Unlisten();
        }

        /// <summary>
        /// Both texts are replaced on each call; passing null blanks a field.
        /// </summary>
        public void Refresh(string header, string description)
        {
            _header.text = header;
            _description.text = description;
        }
    }
}
