/*
 * A cell offering a reward for watching a video. Listen binds its button to a callback and shows
 * the cost, SwitchTimer clears the timer, shows step progress and may mirror the button image, and
 * Activate shows or hides that image.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Widgets.UI.Cells_Controllers
{
    public class UIVideoCell : MonoBehaviour
    {
        [SerializeField] private UISimpleButton _showButton;
        [SerializeField] private Text _step;
        [SerializeField] private Text _timer;
        [SerializeField] private Text _cost;
        [SerializeField] private Image _button;

        private Action _oncClick;

        public void Listen(Action click, int cost)
        {
            _showButton.SetType(0);
            _showButton.Listen(Click);
            _oncClick = click;

            _cost.text = cost.ToString();
        }

        public void Unlisten()
        {
            _showButton.Unlisten();

            _oncClick = null;
        }

        /// <summary>
        /// Listen must have run, since the callback is invoked without a null check.
        /// </summary>
        private void Click()
        {
            _oncClick();
        }

        public void SwitchTimer(int step, int maxStep)
        {
            SetTime("");

            // Range with int bounds excludes 3, so index is 0, 1 or 2, and 2 keeps whatever scale
            // the image already had.
            var index = UnityEngine.Random.Range(0, 3);
            switch (index)
            {
                case 0:
                    _button.transform.localScale = new Vector3(1f, 1f, 1f);
                    break;
                case 1:
                    _button.transform.localScale = new Vector3(-1f, 1f, 1f);
                    break;
            }

            // For step 3 of 5 the text reads 3/5.
            _step.text = $"{step}/{maxStep}";
        }

        public void SetTime(string time)
        {
            _timer.text = $"{time}";
        }

        public void Activate(bool activate)
        {
            _button.gameObject.SetActive(activate);
        }

        /// <summary>
        /// A paused cell hides its button until it is resumed.
        /// </summary>
        public void Pause(bool pause) => Activate(!pause);
    }
}
