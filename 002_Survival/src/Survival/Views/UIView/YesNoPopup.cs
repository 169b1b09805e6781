/*
 * Sliding yes/no popup with header and description texts. Listen wires only the yes and no
 * buttons, and the close button is never bound here. Unlisten clears those same two events
 * completely.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine.UI;
using UnityEngine;

namespace Survival.Views.UIView
{
    public partial class YesNoPopup : SlidingWindowPrefab
    {
        [SerializeField] private Text _description;
        [SerializeField] private Text _header;

        [SerializeField] private UISimpleButton _yesButton;
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private UISimpleButton _noButton;
        
        public new void Listen(Action onYes, Action onNo)
        {
            _yesButton.PointerClick += onYes;
            _noButton.PointerClick += onNo;
        }

        public override void Unlisten()
        {
            _yesButton.PointerClick = default;
            _noButton.PointerClick = default;
        }

        /// <summary>
        /// Text fields that are unassigned are skipped. Note that the argument order is description
        /// first, then header.
        /// </summary>
        public void Refresh(string description, string header)
        {
            if(_description)
                _description.text = description;
            if (_header)
                _header.text = header;
        }

        public void SetGrayButtons(bool isGrayIcons)
        {
            _yesButton.Down = isGrayIcons;
            _noButton.Down = isGrayIcons;
        }

        /// <summary>
        /// Sets only the no button's Down flag, inverted from isGreen. After SetGrayButtons, the
        /// later call decides the no button's state.
        /// </summary>
        public void SetNoGreen(bool isGreen)
        {
            _noButton.Down = !isGreen;
        }
    }
}
