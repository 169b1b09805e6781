/*
 * View for the holiday window. Listen wires three offer buttons, a close button and the info
 * buttons to callbacks, and Unlisten clears them. Setters fill the cost texts and the end counter,
 * and swap a bought offer's button for its purchased marker.
 */
using System;
using Survival.Views.UIView;
using UnityEngine;
using UnityEngine.UI;
using Survival.Widgets.UI.Button;

namespace DefaultNamespace.NewYear
{
    public class NewYearWindowView : SlidingWindowPrefab
    {
        [SerializeField] private UISimpleButton[] _buttons;
        [SerializeField] private UISimpleButton _closeButton;
        [SerializeField] private GameObject[] _purchasedButtons;
        [SerializeField] private UISimpleButton[] _infoButtons;
        [SerializeField] private Text _textCostButton2;
        [SerializeField] private Text _textCostButton3;
        [SerializeField] private Text _textCounterEndAction;

        public void Listen(Action onFirst, Action onSecond, Action onThird, Action onClose, Action<int> onInfo)
        {
            _buttons[0].AddListenerHandler(() => onFirst());
            _buttons[1].AddListenerHandler(() => onSecond());
            _buttons[2].AddListenerHandler(() => onThird());
            _closeButton.AddListenerHandler(() => onClose());
            for (var i = 0; i < _infoButtons.Length; i++)
            {
                // The index is copied so each closure keeps its own value; capturing i directly
                // would give every handler the loop's final value.
                var index = i;
                _infoButtons[i].AddListenerHandler(() => onInfo(index));
            }
        }

        public override void Unlisten()
        {
            foreach (var button in _buttons)
                button.RemoveAllListeners();
            _closeButton.RemoveAllListeners();
            foreach (var button in _infoButtons)
                button.RemoveAllListeners();
        }

        public void SetButtonPurchased(int index)
        {
            // _buttons and _purchasedButtons are matched by index, so both need an entry for each
            // index passed in.
            _buttons[index].gameObject.SetActive(false);
            _purchasedButtons[index].SetActive(true);
        }

        public void SetCostButtons(int costButton2, int costButton3)
        {
            _textCostButton2.text = costButton2.ToString();
            _textCostButton3.text = costButton3.ToString();
        }

        public void SetEndCounter(string counter)
        {
            _textCounterEndAction.text = counter;
        }
    }
}
