/*
 * Sliding window with a left speaker panel, a right speaker panel and a telephone panel. Listen
 * gives both speaker panels the same callbacks. ShowPanel fills only the speaker's side, and
 * SwipeAndHide deactivates all three panels.
 */
using System;

using Survival.Controllers;
using Survival.Views.UIView;
using UnityEngine;

namespace Dialogs.Views
{
    public class DialogWindowView : SlidingWindowPrefab
    {
        [SerializeField] DialogPanel _leftPanel;
        [SerializeField] DialogPanel _rightPanel;
        [SerializeField] TelephonePanel _telephone;

        public void Listen(Action onContinue, Action onClose, Action onTakeCall)
        {
            // Both sides share the callbacks, so a button behaves the same on either side.
            _leftPanel.Listen(onContinue, onClose);
            _rightPanel.Listen(onContinue, onClose);
            _telephone.Listen(onTakeCall);
        }

        public override void Unlisten()
        {
            // The base Unlisten runs before the child panels detach.
            base.Unlisten();
            _leftPanel.Unlisten();
            _rightPanel.Unlisten();
            _telephone.Unlisten();
        }

        public void ShowPanel(string portrait, string name, string text, bool isLeft, bool isLast)
        {
            // Setting both sides' active state before filling keeps at most one speaker panel
            // visible. For example, isLeft false hides the left panel and fills the right one.
            _leftPanel.gameObject.SetActive(isLeft);
            _rightPanel.gameObject.SetActive(!isLeft);
            if (isLeft)
            {
                _leftPanel.ShowPanel(portrait, name, text, isLast);
            }
            else
            {
                _rightPanel.ShowPanel(portrait, name, text, isLast);
            }
        }

        public void ShowTelephone(string icon, string name)
        {
            // Fills only the icon and name; this method does not change the telephone panel's
            // active state.
            _telephone.Show(icon, name);
        }

        /// <summary>
        /// The speakers and the call swipe out of sight.
        /// </summary>
        public void SwipeAndHide()
        {
            _leftPanel.gameObject.SetActive(false);
            _rightPanel.gameObject.SetActive(false);
            _telephone.gameObject.SetActive(false);
        }
    }
}
